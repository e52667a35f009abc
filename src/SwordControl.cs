/*
 * Sword hazard that, during the play and ready states, either spins 6 degrees per frame or sweeps
 * back and forth between leftLimit and rightLimit. Touching the rope tagged string plays a sound
 * and shortens the rope, and a 0.5 second coroutine then lets it cut again.
 */
using UnityEngine;
using System.Collections;

public class SwordControl : MonoBehaviour {
	public enum direction
	{
		left,
		right
	}
	
	private Transform myTransform;
	
	public direction _direction = direction.right;
	public float speed = 0.2f;
	public float leftLimit = -8.7f;
	public float rightLimit = 8.7f;
	public bool isRotation;
	
	private float val;
	private bool justOne = true;
	private AudioControl _audio;
	private RopeControl rope;
	
	void Start () {
		GameObject GameEngine = GameObject.Find("_GameEngine");
		_audio = GameEngine.GetComponent<AudioControl>();
		
		myTransform = transform;
		// Overrides any inspector value, so every sword sweeps at 0.15 units per frame.
		speed = 0.15f;
		if(!isRotation)
		{
			// A left start gives a positive step and a right start a negative one.
			if(_direction.ToString()=="left")
			{
				val = speed;
			}
			else
			{
				val = speed*-1;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameInfo.gameState == GameInfo.GameStates.play || GameInfo.gameState == GameInfo.GameStates.ready)
		{
			if(isRotation)
			{
				myTransform.Rotate(new Vector3(0,0,6));
			}else{
				// The limits test localPosition.x in the parent's space, while Translate moves
				// along the sword's own x axis, so which sign moves it back inward depends on its
				// rotation.
				if(myTransform.localPosition.x >= rightLimit)
				{
					val = speed;
				}
				else if(myTransform.localPosition.x <= leftLimit)
				{
					val = speed*-1;
				}
				myTransform.Translate(new Vector3(val,0,0));
			}
		}
	}
	
    void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag=="string" && justOne==true){
			justOne = false;
			_audio.PlayEffect(0);
			GameObject rp = GameObject.Find("Rope(Clone)");
            if (rp != null)
            {
                rope = (RopeControl)rp.transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl));
                rope.LineLengthControl(0, collision.gameObject.name);

                // The re-arm only starts when the rope is found; otherwise justOne stays false and
                // this sword no longer reacts to the string.
                StartCoroutine(Timing());
            }
		}
    }
	
	IEnumerator Timing () {
		yield return new WaitForSeconds (0.5f);
		justOne = true;
	}
	
}
