/*
 * Pushes the attached rigidbody back and forth along z, with each push stronger than the last.
 */
using UnityEngine;
using System.Collections;

public class ForceToBubble : MonoBehaviour
{
	Transform myTransform;
	float _time = 0.5f;
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
	}

	IEnumerator MovingControl()
	{
		bool temp = true;
		float tempVal = 10f;
		float saveVal = 10f;
		bool takeTurns = true;
		// temp is never set false, so the loop keeps pushing for as long as the coroutine runs.
		while(temp)
		{
			Debug.Log(saveVal);
			rigidbody.AddForce (new Vector3(0f, 0f, saveVal));
			yield return new WaitForSeconds(_time);
			tempVal += 10f;
			// Alternating the sign gives forces of 10, -20, 30, -40 and so on, one every _time
			// seconds.
			if (takeTurns)
			{
				takeTurns = false;
				saveVal = tempVal * -1f;
			} 
			else
			{
				takeTurns = true;
				saveVal = tempVal;
			}
		}
	}
}
