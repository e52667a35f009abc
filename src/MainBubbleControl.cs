/*
 * Moves a bubble along its local y axis each frame while its world z is below zPos. Menu bubbles
 * start at once and step 1 unit; buy bubbles wait half a second, step 0.5 units, then snap z
 * exactly to zPos.
 */
using UnityEngine;
using System.Collections;

public class MainBubbleControl : MonoBehaviour {
	public float zPos;
	public bool menuBubble = true;
	private Transform myTransform;
	private Vector3 originalPos;
	
	void Start () {
		myTransform = transform;
		if(menuBubble)StartCoroutine(MoveMenuBubble());
		else StartCoroutine(MoveBuyBubble());
	}
	
	IEnumerator MoveMenuBubble(){
		bool temp = true;
		while(temp){
			if( myTransform.position.z < zPos) myTransform.Translate( new Vector3(0, 1, 0) );
			else temp = false;
			yield return true;
		}
	}
	
	IEnumerator MoveBuyBubble(){
		yield return new WaitForSeconds(0.5f);
		bool temp = true;
		while(temp){
			if( myTransform.position.z < zPos) myTransform.Translate( new Vector3(0, 0.5f, 0) );
			else{
				temp = false;
				myTransform.position = new Vector3( myTransform.position.x, myTransform.position.y, zPos); 
			}
			yield return true;
		}
	}
}
