/*
 * Bullet that moves one unit along its local forward axis every frame, so its speed follows the
 * frame rate, and removes itself on reaching the upper limit or a block; blocks tagged BKind1 to
 * BKind5 are also told to count a hit.
 */
using UnityEngine;

public class BulletControl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward);
	}
	
	void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.name == "BallLimitUp" || collision.gameObject.tag=="BKind0"){
			Destroy(this.gameObject);
		}
		
		if(collision.gameObject.tag=="BKind1" || collision.gameObject.tag=="BKind2" || collision.gameObject.tag=="BKind3" || collision.gameObject.tag=="BKind4" || collision.gameObject.tag=="BKind5")
		{
			collision.gameObject.GetComponent<BlockControl>().HitCount();
			Destroy(this.gameObject);
		}
	}
}
