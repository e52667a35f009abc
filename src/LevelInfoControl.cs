/*
 * Tints this banner's material and runs two per-frame coroutines together. One slides the banner 1
 * unit per frame until its x passes -0.5. The other moves the background 3 units per frame along
 * its local negative x until its world x passes 20, then destroys it 0.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class LevelInfoControl : MonoBehaviour {
	
	public GameObject levelInfoBack;
	
	Transform myTransform;
	
	// Use this for initialization
	void Start () {
		renderer.material.color = new Color(1, 0.871f, 0);
		myTransform = transform;
		StartCoroutine(MoveRightBack());
		StartCoroutine(MoveRight());
	}
	
	IEnumerator MoveRightBack()
	{
		bool temp = true;
		
		while(temp)
		{
			levelInfoBack.transform.Translate(new Vector3(-3.0f, 0, 0));
			
			if(levelInfoBack.transform.position.x > 20)
				temp = false;
			
			yield return true;
		}
		yield return new WaitForSeconds(0.8f);
		
		Destroy(levelInfoBack);	
	}
	
	IEnumerator MoveRight()
	{
		bool temp = true;
		
		while(temp)
		{
			myTransform.Translate(new Vector3(1.0f, 0, 0));
			
			if(myTransform.position.x > -0.5)
				temp = false;
			
			yield return true;
		}
	}
}
