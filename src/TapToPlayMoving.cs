using UnityEngine;

public class TapToPlayMoving : MonoBehaviour {

	private Transform myTransform;

	// Use this for initialization
	void Start () {
	myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	if (myTransform.position.x > 3){
			// The step is per frame, not per second.
			myTransform.Translate(new Vector3 (-2f,0f,0f));
		} else {
			// From x=9: 7, 5, 3, then origin.
			myTransform.position= new Vector3 (0f,0f,0f);
		}

	}
}
