/*
 * Windmill obstacle that spins 3 degrees per frame, or -3 when rotateRight is off, whenever the
 * game isn't paused. In the play state, touching the rope tagged string shortens the rope, passing
 * the name shoot, and tolerance then blocks further cuts for one second.
 */
using UnityEngine;
using System.Collections;

public class WindmilControl : MonoBehaviour {
	private Transform myTransform;
	private RopeControl rc;
	
	public bool rotateRight = true;
	private int rotateValue = 3;
	private bool tolerance = true;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		if(!rotateRight)
		{
			rotateValue = -3;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameInfo.isPause)
		{
			myTransform.Rotate(new Vector3(0,0,rotateValue));
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(GameInfo.gameState==GameInfo.GameStates.play)
		{
			if(collision.gameObject.tag == "string" && tolerance==true)
			{
	            tolerance = false;
				// The rope is looked up anew on each cut; its RopeControl sits on the first child
				// of the object named Rope(Clone).
				rc = (RopeControl)GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));
	            rc.LineLengthControl(0,"shoot");
	            StartCoroutine(CutTiming());
			}
			
		}
	}
	
	IEnumerator CutTiming () {
		yield return new WaitForSeconds (1f);
		tolerance = true;
	}
}
