/*
 * Sleep indicator that hides its three zzz objects, then loops forever: it shows them one by one
 * at 0.4 second intervals and then hides all three for 0.4 seconds, a 1.6 second cycle. The array
 * needs at least three elements.
 */
using UnityEngine;
using System.Collections;

public class ZZZControl : MonoBehaviour {
	public GameObject[] zzz;
	
	// Use this for initialization
	void Start () {
		zzz[0].active = false;
		zzz[1].active = false;
		zzz[2].active = false;
		StartCoroutine(ZZZHandler());
	}
	
	IEnumerator ZZZHandler()
	{
		bool temp = true;
		while(temp)
		{
			zzz[0].active = true;
			yield return new WaitForSeconds (0.4f);
			
			zzz[1].active = true;
			yield return new WaitForSeconds (0.4f);
			
			zzz[2].active = true;
			yield return new WaitForSeconds (0.4f);
			
			zzz[0].active = false;
			zzz[1].active = false;
			zzz[2].active = false;
			yield return new WaitForSeconds (0.4f);
		}
	}
}
