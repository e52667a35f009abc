/*
 * Moves a bubble along z from -30 to 7 at y = -3, one unit every two frames, then destroys it.
 */
using UnityEngine;
using System.Collections;

public class BubbleControl : MonoBehaviour {

	Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
		StartCoroutine(BubbleMoveControl());
	}

	IEnumerator BubbleMoveControl () {
		for(int i = -30; i < 8; i ++) {
			myTransform.position = new Vector3(myTransform.position.x, -3, i);
			yield return true;
			yield return true;
		}
		Destroy(gameObject);
	}
}
