/*
 * Refrigerator visual that, on each ball collision, shows refrigerator[1] for 0.05 seconds and
 * then restores refrigerator[0], so the array needs at least two textures.
 */
using UnityEngine;
using System.Collections;

public class RefControl : MonoBehaviour {
	public Texture[] refrigerator;
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "ball"){
			StartCoroutine(TexTiming());
		}
	}
	
	IEnumerator TexTiming () {
		this.renderer.material.SetTexture("_MainTex",refrigerator[1]);
		yield return new WaitForSeconds (0.05f);
		this.renderer.material.SetTexture("_MainTex",refrigerator[0]);
	}
}
