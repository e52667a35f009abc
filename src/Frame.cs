/*
 * Removes its own GameObject on Awake unless the screen exceeds 640 by 960 pixels.
 */
using UnityEngine;

public class Frame : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        if (Screen.width > 640 && Screen.height > 960)
        {
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
}
