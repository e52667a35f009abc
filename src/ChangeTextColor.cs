/*
 * Tints the material red and, when isDelay is set, keeps the renderer hidden for half a second.
 */
using UnityEngine;
using System.Collections;

public class ChangeTextColor : MonoBehaviour {
	public bool isDelay = true;

	void Start () {
		if(isDelay) {
			renderer.enabled = false;
			StartCoroutine(Timing());
		}
		renderer.material.color = new Color(1, 0, 0);
	}

 	IEnumerator Timing () {
 		yield return new WaitForSeconds(0.5f);
 		renderer.enabled = true;
	}
}
