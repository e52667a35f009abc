using UnityEngine;

public class LoadingSign : MonoBehaviour {
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Half a degree about z per frame: 30 degrees a second at 60 fps.
		myTransform.Rotate(new Vector3(0, 0, 0.5f));
	}
}
