/*
 * Pulsing target marker whose coroutine grows its x and y scale from 0 in 0.1 steps every 0.1
 * seconds, then starts again at 0 after about one second, for as long as the object lives.
 */
using UnityEngine;
using System.Collections;

public class TargetControl : MonoBehaviour {
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		StartCoroutine(TargetEffect());
	}
	
	IEnumerator TargetEffect () {
		bool temp = true;
		while (temp)
		{
			for(float i=0; i<1; i+=0.1f)
			{
			 	myTransform.localScale = new Vector3(i,i,0.1f);
				yield return new WaitForSeconds (0.1f);
			}
		}
	}
}
