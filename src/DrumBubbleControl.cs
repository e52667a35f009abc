/*
 * When a "string"-tagged collider enters this trigger, once per bubble, tells the RopeControl on
 * Rope(Clone)'s first child to take drumKind's colour.
 */
using UnityEngine;

public class DrumBubbleControl : MonoBehaviour {

	public int drumKind;

	bool checkOne = true;

	void OnTriggerEnter (Collider collision) {
		if(collision.gameObject.tag == "string" && checkOne) {
			checkOne = false;
			GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent<RopeControl>().ChangeColor (drumKind);
		}
	}
}
