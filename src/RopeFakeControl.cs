using UnityEngine;

public class RopeFakeControl : MonoBehaviour {
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTransform.Translate(Vector3.up * 0.3f);
		// Movement is along local up, but removal checks world z.
		if (myTransform.position.z < -26f) {
			Destroy(gameObject);
		}
	}
}
