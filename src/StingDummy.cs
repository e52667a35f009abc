/*
 * Cuts the rope when a string-tagged object enters this trigger during play, ignoring further hits
 * for half a second after each cut. Under oldGeneration the trigger box is resized at start.
 */
using UnityEngine;
using System.Collections;

public class StingDummy : MonoBehaviour {

	private RopeControl rc;
	private bool tolerance = true;

	void Start()
	{
		if(GameInfo.oldGeneration)
			GetComponent<BoxCollider>().size = new Vector3(5,3,1);
	}
	void OnTriggerEnter(Collider collision)
	{
		if(GameInfo.gameState == GameInfo.GameStates.play)
		{
			if(collision.gameObject.tag == "string")
			{
				if(tolerance)
				{
					tolerance = false;
					rc = GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent<RopeControl>();
					rc.LineLengthControl (0,"shoot");
					StartCoroutine(CutTiming());
				}
			}
		}
	}

	private IEnumerator CutTiming()
	{
		yield return new WaitForSeconds(0.5f);
		tolerance = true;
	}
}
