/*
 * Runs one ball in a top-down play field, judged by what it does: it wraps across two x limits,
 * stays flat at y = 0 and never passes z = 3.25, while its speed is forced into a band chosen each
 * frame from GameInfo flags. Start must run before Update: it picks the x limits from
 * GameInfo.screenType, launches the ball when it is the only one, and finds the GameEngine,
 * AudioControl and RopeControl it talks to. Collisions push the ball off the contact point, hit
 * blocks, end the ball at WallBottom through GameEngine.DieBall, or forward rope contacts to
 * RopeControl.Reaction. ActiveBall lifts the speed band for 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {

	/// <summary>
	/// Update reassigns both bounds every frame from GameInfo, so these starting values only hold
	/// where none of its branches applies.
	/// </summary>
	public float maxVelocity = 17f;
	public float minVelocity = 16f;

	public GameObject _effect;
	public GameObject fire;
	public GameObject fireSmall;
	/// <summary>
	/// The fire effect that follows the ball; it is replaced on each size change and destroyed on
	/// death or by ClearBall.
	/// </summary>
	private GameObject instantiatedFire;

	public GameObject breakBlock;
	private GameObject instantiatedBreakBlock;
	
	public GameObject bubble;

	GameEngine _game;
	AudioControl _audio;
	Transform myTransform;
	Rigidbody myRigidbody;

	/// <summary>
	/// limitX1 is the right edge and limitX2 the left; reaching one moves the ball to the other.
	/// </summary>
	float limitX1;
	float limitX2;

	/// <summary>
	/// Edge flags, so a size change runs once per flip of GameInfo.ballBig and not every frame;
	/// both start true, so the first frame applies whichever size matches.
	/// </summary>
	private bool bigOne = true;
	private bool smallOne = true;
	
	RopeControl rope;

	bool tempFast = false;

	LevelControl lc;

	/// <summary>
	/// Lets death handling run once, even if more WallBottom contacts arrive before the deferred
	/// Destroy takes effect.
	/// </summary>
	private bool checkOne = true;

	void Start () 
	{
		switch(GameInfo.screenType)
		{
			case 0:
				limitX1 = 10.0f;
				limitX2 = -10.0f;
				break;

			case 1:
				limitX1 = 11.2f;
				limitX2 = -11.2f;
				break;

			case 2:
				limitX1 = 9.5f;
				limitX2 = -9.5f;
				break;

			case 3:
				limitX1 = 10.0f;
				limitX2 = -10.0f;
				break;

			case 4:
				limitX1 = 9.6f;
				limitX2 = -9.6f;
				break;

			case 5:
				limitX1 = 10.5f;
				limitX2 = -10.5f;
				break;
				
			case 6:
				limitX1 = 10.5f;
				limitX2 = -10.5f;
				break;

			case 7:
				limitX1 = 9.6f;
				limitX2 = -9.6f;
				break;
		}

		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Random.Range with ints excludes its upper end, so one of five x speeds (0, 5, 10, -5,
		// -10) is picked, with z always 20; e.g. 3 gives (-5, 0, 20), speed about 20.6, which
		// Update then scales into the band.
		if(GameInfo.ballCount == 1)
		{
			int randNum1 = Random.Range(0,5);
			int randNum2 = 0;
			
			switch(randNum1)
			{
				case 0:
					randNum2 = 0;
					break;
					
				case 1:
					randNum2 = 5;
					break;
					
				case 2:
					randNum2 = 10;
					break;
					
				case 3:
					randNum2 = -5;
					break;
					
				case 4:
					randNum2 = -10;
					break;
			}
			
			myRigidbody.velocity = new Vector3(randNum2, 0, 20);
		}
		
		GameObject go = GameObject.Find ("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
		
		rope = GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent(typeof(RopeControl)) as RopeControl;
		
		// Turns off collisions between objects on layer 9 and each other for the whole physics
		// scene, not only for this ball.
		Physics.IgnoreLayerCollision(9, 9, true);
	}

	void Update()
	{
		// display ball in other side
		if(myTransform.position.x >= limitX1)
		{
			// y is forced to 0 and z is kept, so only x jumps to the opposite edge.
			myTransform.position = new Vector3(limitX2, 0, myTransform.position.z);
		}
		else if(myTransform.position.x <= limitX2)
		{
			myTransform.position = new Vector3(limitX1, 0, myTransform.position.z);
		}

		if(GameInfo.ballBig && bigOne == true)
		{
			bigOne = false;
			smallOne = true;
			myTransform.localScale = new Vector3(40.0f, 40.0f, 40.0f);

			if(instantiatedFire != null)
			{
				Destroy(instantiatedFire);
			}

			// The effect spawns at the prefab's own position; the end of Update moves it onto the
			// ball.
			instantiatedFire = Instantiate(fire) as GameObject;
		}
		else if(GameInfo.ballBig == false && smallOne == true)
		{
			smallOne = false;
			bigOne = true;
			myTransform.localScale = new Vector3(20.0f, 20.0f, 20.0f);

			if(instantiatedFire != null)
			{
				Destroy(instantiatedFire);
			}
			
			instantiatedFire = Instantiate(fireSmall) as GameObject;
		}

		// Later blocks win: ballSlower overrides ballFaster, and tempFast overrides both; e.g.
		// ballSlower with tempFast in pack 1 gives 18/17, not 13/12.
		if(GameInfo.ballFaster)
		{
			if(GameInfo.packNum == 1)
			{
				maxVelocity = 19.0f;
				minVelocity = 18.0f;
			}
			else if(GameInfo.packNum == 2)
			{
				maxVelocity = 20.0f;
				minVelocity = 19.0f;
			}
			else if(GameInfo.packNum == 3)
			{
				maxVelocity = 21.0f;
				minVelocity = 20.0f;
			}
			else if(GameInfo.packNum >= 4)
			{
				maxVelocity = 22.0f;
				minVelocity = 21.0f;
			}
		}
		
		if(GameInfo.ballSlower)
		{
			maxVelocity = 13.0f;
			minVelocity = 12.0f;
		}
		
		if(tempFast)
		{
			if(GameInfo.packNum == 1)
			{
				maxVelocity = 18.0f;
				minVelocity = 17.0f;
			}
			else if(GameInfo.packNum == 2 || GameInfo.packNum == 3)
			{
				maxVelocity = 22.0f;
				minVelocity = 21.0f;
			}
			else if(GameInfo.packNum == 4 || GameInfo.packNum == 5)
			{
				maxVelocity = 23.0f;
				minVelocity = 22.0f;
			}
		}
		
		// GameInfo's default band is used only when no speed flag is set.
		if(GameInfo.ballFaster == false && GameInfo.ballSlower == false && tempFast == false)
		{
			maxVelocity = GameInfo.maxVelocity;
			minVelocity = GameInfo.minVelocity;
		}
		
		myTransform.position = new Vector3(myTransform.position.x, 0.0f, myTransform.position.z);
		
		float velocity = Vector3.Magnitude(myRigidbody.velocity);
		
		// Dividing by speed/max sets the magnitude to exactly max: speed 20.6 with max 17 gives
		// adVel about 1.21, then 17. Below min it grows, e.g. 8 with min 16 gives 0.5, doubling to
		// 16.
		if(velocity > maxVelocity)
		{
			float adVel = velocity / maxVelocity;
			myRigidbody.velocity = myRigidbody.velocity / adVel;
		}
		else if(velocity < minVelocity)
		{
			float adVel = velocity / minVelocity;
			myRigidbody.velocity = myRigidbody.velocity / adVel;
		}
		
		myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0.0f, myRigidbody.velocity.z);
		
		if(myTransform.position.z >= 3.25f)
		{
			myTransform.position = new Vector3(myTransform.position.x, 0.0f, 3.25f);
		}
		else 
		{
			myTransform.position = new Vector3(myTransform.position.x, 0.0f, myTransform.position.z);
		}

		if(instantiatedFire != null)
		{
			instantiatedFire.transform.position = myTransform.position;
		}
	}

	void OnCollisionEnter (Collision collision) 
	{
		ContactPoint contact = collision.contacts[0];
		
		// Points from the contact to the ball's center, so the added velocity below pushes it
		// further away from what it hit.
		Vector3 adV = (myTransform.position-contact.point);

		// Adds the offset plus 5 on each axis, signed away from the contact: adV (0.3, 0, -0.4)
		// adds (5.3, 0, -5.4). If adV.x is exactly 0 nothing is added; Update then rescales the
		// speed, so this mostly bends the direction.
		if(adV.x > 0)
		{
			if(adV.z > 0)
			{
				myRigidbody.velocity += new Vector3(adV.x+5.0f, 0, adV.z+5.0f);
			}
			else
			{
				myRigidbody.velocity += new Vector3(adV.x+5.0f, 0, adV.z-5.0f);
			}
		}
		else if(adV.x < 0)
		{

			if(adV.z > 0)
			{
				myRigidbody.velocity += new Vector3(adV.x-5.0f, 0, adV.z+5.0f);
			}
			else
			{
				myRigidbody.velocity += new Vector3(adV.x-5.0f, 0, adV.z-5.0f);
			}
		}
		
		if(collision.gameObject.tag == "BKind0")
		{
			if(GameInfo.ballBig)
			{
				_audio.PlayEffect(17);
			}
			else
			{
				_audio.PlayEffect(9);
			}
		}
		
		if(collision.gameObject.tag == "BKind1" || collision.gameObject.tag == "BKind2" || collision.gameObject.tag == "BKind3" || collision.gameObject.tag == "BKind4" || collision.gameObject.tag == "BKind5")
		{
			// Blocks tagged BKind1 to BKind5 must have a BlockControl; BKind0 only plays a sound.
			collision.gameObject.GetComponent<BlockControl>().HitCount();
			
			if(GameInfo.ballBig)
			{
				_audio.PlayEffect(17);
			}
			else
			{
				_audio.PlayEffect(9);
			}
		}
		
		// The ball dies only during play with lineProtect off; with lineProtect on it plays a
		// sound and keeps bouncing.
		if(collision.gameObject.name == "WallBottom" && GameInfo.lineProtect == false && GameInfo.gameState == GameInfo.GameStates.play && checkOne == true)
		{
			checkOne = false;
			_audio.PlayEffect(4);
			GameObject a = Instantiate(bubble) as GameObject;
			a.transform.position = new Vector3(myTransform.position.x, -1.9f, -38.0f);
			
			_game.DieBall();
			
			Destroy(instantiatedFire);
			Destroy(gameObject);
		}
		else if(collision.gameObject.name == "WallBottom" && GameInfo.lineProtect == true)
		{
			_audio.PlayEffect(8);
		}
		
		if(collision.gameObject.tag == "string" && GameInfo.ballCollider)
		{
			_audio.PlayEffect(16);
			
			// Cleared here, so only the first rope contact reacts until other code sets the flag
			// back to true.
			GameInfo.ballCollider = false;
			ContactPoint contact3 = collision.contacts[0];
			
			if(rope != null)
			{
				rope.Reaction(collision.gameObject.name, contact3.point-myTransform.position);
			}
		}
	}
	
	public void 
	ActiveBall()
	{
		tempFast = true;
		// Each call starts another coroutine, and the first to finish clears tempFast for all of
		// them.
		StartCoroutine(FastTiming());
	}
	
	IEnumerator 
	FastTiming()
	{
		yield return new WaitForSeconds(2.5f);
		
		tempFast = false;
	}
	
	public void 
	ClearBall()
	{
		// Removes only the fire effect; the ball itself stays.
		if(instantiatedFire != null)
		{
			Destroy(instantiatedFire);
		}
	}
}
