using UnityEngine;

public class BackBubbleControl : MonoBehaviour
{
	Transform myTransform;
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rises 0.5 units per frame, so speed follows frame rate, until world z reaches 13.
		if(myTransform.position.z < 13f)
		{
			myTransform.Translate(Vector3.up * 0.5f);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
