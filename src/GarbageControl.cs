/*
 * Drifting garbage obstacle whose kind, set in the inspector, fixes in Start both how many bullet
 * hits destroy it and the z impulse that launches it. A trail effect is spawned once and moved to
 * effectPosition every frame, and each path that destroys the garbage destroys that effect first.
 * Touching the rope tagged string shortens the rope and removes the garbage, each bullet adds one
 * hit, a torpedo removes it at once, and passing z -30 removes it with no other effect.
 */
using UnityEngine;

public class GarbageControl : MonoBehaviour {
	public enum Trashes
	{
		Small,
		Tire,
		Weights,
		TV,
		Bicycle,
		Refrigerator,
		TrashCan,
		Drum
	}
	
	public Trashes _trashes;
	
	private AudioControl _audio;
	private RopeControl rope;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	private Vector3 pos;
	public Transform effectPosition;
	public GameObject _effect;
	public GameObject _effect1;
	private GameObject instantiatedEffect;
	private float _velocity;
	private float elapsedTime = 0;
	/// <summary>
	/// Bullet hits so far; the object dies when this reaches deadCount, which Start sets per kind.
	/// </summary>
	private int hitCount=0;
	private int deadCount;
	private PackedSprite ps;
	
	public GameObject _spark;
	
	/// <summary>
	/// Guards the rope collision so one garbage object shortens the rope at most once, even if
	/// contact repeats before the deferred Destroy takes effect.
	/// </summary>
	private bool justOne = true;
	
	// Use this for initialization
	void Start () {
		GameObject GameEngine = GameObject.Find("_GameEngine");
		_audio = GameEngine.GetComponent<AudioControl>();
		myTransform = transform;
		myRigidbody = rigidbody;
		
		GameObject rp = GameObject.Find("Rope(Clone)");
		rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));
		// Turns off collisions between layer 11 objects for the whole physics scene, not just this
		// object, and every instance repeats the same call.
		Physics.IgnoreLayerCollision(11,11);
		
		// Example: a Tire needs three bullets and gets a -100 z impulse; ForceMode.Impulse changes
		// velocity by impulse divided by mass, so the resulting speed also depends on the
		// Rigidbody mass.
		switch (_trashes)
		{
			case Trashes.Small :
				deadCount = 1;
				_velocity = -2;
				break;
			case Trashes.Tire :
				deadCount = 3;
				_velocity = -100;
				break;
			case Trashes.Weights :
				deadCount = 5;
				_velocity = -500;
				break;
			case Trashes.Refrigerator :
				// When GameInfo.oldGeneration is set, the refrigerator's box collider is resized
				// and shifted to the given size and center.
				if(GameInfo.oldGeneration)
				{
					BoxCollider boxCollider = (BoxCollider)GetComponent<BoxCollider>();
					boxCollider.size = new Vector3(33f,45.0f,5f);
					boxCollider.center = new Vector3(-4.5f,0f,0f);
				}
				// The sprite is fetched only for the refrigerator, the only kind whose ball
				// collision plays the open animation.
				ps = (PackedSprite)GetComponent<PackedSprite>();
				
				deadCount = 5;
				_velocity = -300;
				break;
			case Trashes.Drum :
				deadCount = 5;
				_velocity = -200;
				break;
			case Trashes.TV :
				deadCount = 5;
				_velocity = -25;
				break;
			case Trashes.Bicycle :
				deadCount = 5;
				_velocity = -25;
				break;
			case Trashes.TrashCan :
				deadCount = 3;
				_velocity = -30;
				break;
			default :
				break;
		}
		myRigidbody.AddForce(new Vector3(0,0,_velocity),ForceMode.Impulse);
		
		if(_trashes==Trashes.Drum)
		{
			// Random.Range with int bounds excludes the upper bound, so this is an even choice
			// between 0 and 1 that picks the effect prefab and tells the first child's
			// DrumBubbleControl the matching kind.
			if(Random.Range(0,2) == 0)
			{
				instantiatedEffect = Instantiate(_effect) as GameObject;
				myTransform.GetChild(0).GetComponent<DrumBubbleControl>().drumKind = 0;
			}else{
				instantiatedEffect = Instantiate(_effect1) as GameObject;
				myTransform.GetChild(0).GetComponent<DrumBubbleControl>().drumKind = 1;
			}
		}
		else
		{
			instantiatedEffect = Instantiate(_effect) as GameObject;
		}
	
		instantiatedEffect.transform.position = effectPosition.position;
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime += Time.deltaTime;
        
        // At or below z -30 the garbage is removed together with its effect.
        if(myTransform.position.z > -30)
		{
		}
		else
		{
			if(instantiatedEffect!=null)
			{
				Destroy(instantiatedEffect);
			}
			Destroy(this.gameObject);
		}
		
		if(instantiatedEffect!=null)
		{
			instantiatedEffect.transform.position = effectPosition.position;
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "string" && justOne==true){
			justOne = false;
			_audio.PlayEffect(0);
			GameObject rp = GameObject.Find("Rope(Clone)");
            if (rp != null)
            {
                rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));

                rope.LineLengthControl(0, collision.gameObject.name);
            }
			
			if(instantiatedEffect!=null)
			{
				Destroy(instantiatedEffect);
			}
			Destroy(this.gameObject);
		}
		
		// Only refrigerators react to the ball here, by playing their open animation.
		if(_trashes==Trashes.Refrigerator && collision.gameObject.tag=="ball")
		{
			ps.PlayAnim("open");
		}
    }

    void OnTriggerEnter(Collider collision)
	{
		// Bullets are recognized by the name Unity gives an instantiated prefab copy, so renaming
		// the prefab breaks this match.
		if(collision.gameObject.name=="Bullet(Clone)")
		{
			hitCount++;
			// Example: Weights has deadCount 5, so the first four bullets only count; the fifth
			// spawns a spark at the bullet's position and removes both the bullet and the garbage.
			if(hitCount >= deadCount)
			{
				GameObject _inst = Instantiate(_spark) as GameObject;
				_inst.transform.position = collision.transform.position;
				if(instantiatedEffect!=null)
				{
					Destroy(instantiatedEffect);
				}
				Destroy(collision.gameObject);
				Destroy(this.gameObject);
			}
		}
		else if(collision.gameObject.name=="BulletTorpedo(Clone)")
		{
			// A torpedo destroys any kind in one hit regardless of hitCount, without a spark.
			if(instantiatedEffect!=null)
			{
				Destroy(instantiatedEffect);
			}
			Destroy(collision.gameObject);
			Destroy(this.gameObject);
		}
	}
}
