/*
 * Floating label that shows rndStr in its TextMesh in a yellow color, rises 0.4 local units each
 * frame, and destroys itself once its world z exceeds 3.5.
 */
using UnityEngine;

public class RandomItemControl : MonoBehaviour {
	public string rndStr;
	private Transform myTransform;
	
	private bool canMove = true;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		renderer.material.color = new Color(1f,0.871f,0f,1f);
	}
	
	// Update is called once per frame
	void Update () {
	    if(canMove)
		{
		  	// The text is reassigned every frame, so a change to rndStr after Start shows on the
		  	// next frame.
		  	GetComponent<TextMesh>().text = rndStr;
			myTransform.Translate(new Vector3(0,0.4f,0));
			if(myTransform.position.z > 3.5)
			{
				canMove = false;
				Destroy(this.gameObject);
			}
		}
	}
}
