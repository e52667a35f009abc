/*
 * Gives the third dot a random texture, hides all three dots, then shows them one by one half a
 * second apart.
 */
using UnityEngine;
using System.Collections;

public class DreamControl : MonoBehaviour {
	public GameObject[] dots;
	public Texture2D[] _tex;

	void Start () {
		// Integer Range excludes the upper bound, so rnd is 0 to 4 and _tex needs at least five
		// textures.
		int rnd = Random.Range (0, 5);
		dots[2].renderer.material.SetTexture ("_MainTex", _tex[rnd]);
		
		dots[0].active = false;
		dots[1].active = false;
		dots[2].active = false;
		
		StartCoroutine(Timing());
	}

 	IEnumerator Timing () {
 		yield return new WaitForSeconds(0.5f);
		dots[0].active = true;
		
 		yield return new WaitForSeconds(0.5f);
		dots[1].active = true;

 		yield return new WaitForSeconds(0.5f);
		dots[2].active = true;
	}
}
