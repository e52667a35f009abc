/*
 * Loose bicycle part thrown off by BicycleControl, which sets _direction right after instantiating
 * it and so before this Start runs. Start triples that direction and applies it as a horizontal
 * impulse, then spawns an effect that follows effectPosition every frame. The part is removed when
 * it passes z -30, when it touches the rope, which it shortens once, or on its first bullet or
 * torpedo hit, and its effect is removed with it.
 */
using UnityEngine;

public class PartControl : MonoBehaviour {
	public enum Parts
	{
		Bicycle
	}
	public Parts _parts;
	
	private AudioControl _audio;
	private RopeControl rope;
	
	private Vector3 pos;
	public Transform effectPosition;
	public GameObject _effect;
	private GameObject instantiatedEffect;
	
	private Transform myTransform;
	private Rigidbody myRigidbody;
	
	public GameObject _spark;
	
	public Vector3 _direction;
	
	private bool justOne = true;
	
	// Use this for initialization
	void Start () {
		GameObject GameEngine = GameObject.Find("_GameEngine");
		_audio = GameEngine.GetComponent<AudioControl>();
		
		GameObject rp = GameObject.Find("Rope(Clone)");
		rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));
		
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Example: a difference of (1, 0.5, -2) becomes (3, 1.5, -6), and the impulse applied is
		// (3, 0, -6) because the y component is dropped.
		_direction *= 3;
		myRigidbody.AddForce(new Vector3(_direction.x,0,_direction.z),ForceMode.Impulse);
		
		instantiatedEffect = Instantiate(_effect) as GameObject;
		instantiatedEffect.transform.position = effectPosition.position;
	}
	
	// Update is called once per frame
	void Update () {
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
    }

    void OnTriggerEnter(Collider collision)
	{
		// Only a plain bullet leaves a spark; unlike garbage, a single bullet or torpedo hit is
		// enough to remove the part.
		if(collision.gameObject.name=="Bullet(Clone)")
		{
			GameObject _inst = Instantiate(_spark) as GameObject;
			_inst.transform.position = collision.transform.position;
		}
		
		if(collision.gameObject.name=="Bullet(Clone)" || collision.gameObject.name=="BulletTorpedo(Clone)")
		{
			if(instantiatedEffect!=null)
			{
				Destroy(instantiatedEffect);
			}
			Destroy(collision.gameObject);
			Destroy(this.gameObject);
		}
	}
}
