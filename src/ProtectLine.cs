/*
 * Shield line that, starting in Start, slides 0.2 units up its local y axis once per frame until
 * its world z reaches -24.8; the check comes after the yield, so it always moves at least once.
 */
using UnityEngine;
using System.Collections;

public class ProtectLine : MonoBehaviour {
	private Transform myTransform;
	
	void Start () {
		myTransform = transform;
		StartCoroutine(Timing());
	}
	
	IEnumerator Timing () {
		bool temp = true;
		while (temp)
		{
			myTransform.Translate(new Vector3(0,0.2f,0));
			yield return true;
			if(myTransform.position.z >= -24.8)
			{
				temp = false;
			}
		}
	}
}
