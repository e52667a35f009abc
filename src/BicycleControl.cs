/*
 * Bicycle obstacle that, 0.2 seconds after Start, reacts to its first ball collision by spawning a
 * part at _position and swapping its own texture; nothing in this class sets canHit back to true,
 * so it reacts only once.
 */
using UnityEngine;
using System.Collections;

public class BicycleControl : MonoBehaviour {
	public Texture2D _tex;
	public GameObject _part;
	public Transform _position;
	public bool canHit;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Timing());
	}
	
	IEnumerator Timing () {
		yield return new WaitForSeconds (0.2f);
		canHit = true;
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "ball"){
			if(canHit)
			{
				canHit = false;
				GameObject _inst = Instantiate(_part) as GameObject;
				_inst.transform.position = _position.position;
				// The direction is this object's position minus the ball's, so it points away from
				// the ball; PartControl triples it in its own Start.
				_inst.GetComponent<PartControl>()._direction = transform.position-collision.transform.position;
				renderer.material.SetTexture("_MainTex",_tex);
			}
		}
	}
}
