/*
 * Moves a projectile along its local up axis and reacts to trigger hits by the other object's name
 * or tag. Reaching the object named BallLimitUp removes it. A BKind0 block is destroyed with an
 * effect and removes the projectile too. Garbage only gets a sound and effect, and the projectile
 * keeps going. BKind1 to BKind5 blocks get Explode with 100 to 500 by kind and a matching effect,
 * may spawn an item or garbage, and consume the projectile.
 */
using UnityEngine;

public class TorpedoControl : MonoBehaviour {
	public GameObject _water;
	public GameObject _ice;
	public GameObject _wood;
	public GameObject _block;
	public GameObject _iron;
	public GameObject _unbreak;
	
	void Start () {
	
	}
	
	void Update () {
		// The 0.3-unit step is per frame, not scaled by Time.deltaTime, so speed follows the frame
		// rate.
		transform.Translate(Vector3.up*0.3f);
	}
	
	void OnTriggerEnter(Collider collision){

		if(collision.gameObject.name == "BallLimitUp"){
			Destroy(gameObject);
		}
		
		// These checks are not else-linked, so a BallLimitUp hit still runs the tag checks in the
		// same call; Destroy takes effect at the end of the frame.
		if( collision.gameObject.tag == "BKind0" ) {
			GameObject.Find("_GameEngine").GetComponent<AudioControl>().PlayEffect(2);
			(Instantiate(_unbreak) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			Destroy( collision.gameObject );	
			Destroy( this.gameObject );	
		}
		
		if( collision.gameObject.tag == "garbage" ) {
			GameObject.Find("_GameEngine").GetComponent<AudioControl>().PlayEffect(2);
			(Instantiate(_unbreak) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
		}		
					
		if( ( collision.gameObject.tag == "BKind1" ) || ( collision.gameObject.tag == "BKind2" ) || 
		    ( collision.gameObject.tag == "BKind3" ) || ( collision.gameObject.tag == "BKind4" ) || 
		    ( collision.gameObject.tag == "BKind5" ) ) {
			// Find runs on every hit to reach the engine's AudioControl; effect 2 plays for every
			// block kind and for garbage.
			GameObject gameEngine = GameObject.Find("_GameEngine");
			gameEngine.GetComponent<AudioControl>().PlayEffect(2);
			
			if( collision.gameObject.tag == "BKind1" ) {
				// Explode's argument rises by 100 per kind: BKind1 gives 100, up to BKind5 with
				// 500.
				collision.gameObject.GetComponent<BlockControl>().Explode( 100 );
				(Instantiate(_water) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			}else if( collision.gameObject.tag == "BKind2" ) {
				collision.gameObject.GetComponent<BlockControl>().Explode( 200 );
				(Instantiate(_ice) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			}else if( collision.gameObject.tag == "BKind3" ) {	
				collision.gameObject.GetComponent<BlockControl>().Explode( 300 );
				(Instantiate(_wood) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			}else if( collision.gameObject.tag == "BKind4" ) {
				collision.gameObject.GetComponent<BlockControl>().Explode( 400 );
				(Instantiate(_block) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			}else if( collision.gameObject.tag == "BKind5" ) {
				collision.gameObject.GetComponent<BlockControl>().Explode( 500 );
				(Instantiate(_iron) as GameObject).transform.position = new Vector3( collision.transform.position.x, 0.5f, collision.transform.position.z );
			}
			
			// For names longer than 9 characters, an ItemCreate component is used if present;
			// otherwise the block must carry a GarbageCreate, or the call fails.
			if( collision.gameObject.name.Length > 9 ) {
				ItemCreate itemCreate = collision.gameObject.GetComponent<ItemCreate>();
				if( itemCreate != null ) {
					itemCreate.SendItemCreateMsg();
				}else {
					collision.gameObject.GetComponent<GarbageCreate>().SendGarbageCreateMsg();
				}
			}
			
			Destroy( this.gameObject ); //Bullet der Destroy	
		}	
	}
}
