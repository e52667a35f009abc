/*
 * Destroys its own object in Awake, so it never lasts into play.
 */
using UnityEngine;

public class FakeObject : MonoBehaviour {
	void Awake () {
		Destroy(gameObject);
	}
}
