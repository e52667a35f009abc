/*
 * Runs a clam that opens, blinks and closes on a timer, swallows a ball that enters its trigger,
 * and spits the ball out with a random sideways push. It also cuts the rope when the string
 * touches it. Update drives the timed cycle through elapsedTime and the just1 to just3 flags while
 * no ball is held. OnTriggerEnter sets eatBall and starts ClamTiming, which reopens the clam,
 * relaunches the ball and restarts the cycle. The collider is resized with each phase.
 */
using UnityEngine;
using System.Collections;

public class ClamControl : MonoBehaviour
{
	public Clam _clam;

	public enum Clam{Left,Right,Center}

	private PackedSprite ps;
	private RopeControl rc;

	private Transform myTransform;
	private bool eatBall;
	private bool closed;
	private float elapsedTime;

	private AudioControl _audio;

	void Start()
	{
		ps = GetComponent<PackedSprite>();
		ps.PlayAnim("open");

		rc = GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent<RopeControl>();

		_audio = GameObject.Find("_GameEngine").GetComponent<AudioControl>();

		myTransform = transform;
		// Under oldGeneration the clam is scaled down to 0.11, so its collider box is given larger
		// local sizes.
		if(GameInfo.oldGeneration){
			myTransform.localScale = new Vector3(0.11f,0.11f,1);
			GetComponent<BoxCollider>().size = new Vector3(16,22,3);
		}else{
			GetComponent<BoxCollider>().size = new Vector3(11,11,3);
		}
	}

	void Update()
	{
		if(GameInfo.gameState == GameInfo.GameStates.pause)
			ps.PauseAnim();
		else
			ps.UnpauseAnim();

		if(GameInfo.gameState == GameInfo.GameStates.finish)
		{
			// Started once; restarting it every frame would hold its first frame.
			if(!closed)
			{
				closed = true;
				ps.StopAnim();
				ps.PlayAnim("close");
			}
		}else{
			// While no ball is held, the clam blinks after 3 s, closes at 4.5 s, and reopens and
			// restarts at 5.5 s. Each just flag lets its step fire once per cycle.
			if(!eatBall)
			{
				elapsedTime += Time.deltaTime;
				if(elapsedTime > 3f && just1)
				{
					just1 = false;
					ps.PlayAnim("blink");
				}
				if(elapsedTime>4.5f && just2)
				{
					just2 = false;
					// The closed clam uses a shorter box centred lower than the open one.
					ps.PlayAnim("close");
					if(GameInfo.oldGeneration){
						GetComponent<BoxCollider>().size = new Vector3(22,10,3);
						GetComponent<BoxCollider>().center  = new Vector3(0,-6,0);
					}else{
						GetComponent<BoxCollider>().size = new Vector3(11,6,3);
						GetComponent<BoxCollider>().center  = new Vector3(0,-3,0);
					}
				}
				if(elapsedTime>5.5f && just3)
				{
					just3 = false;
					elapsedTime = 0;
					ps.PlayAnim("open");
					if(GameInfo.oldGeneration){
						GetComponent<BoxCollider>().size = new Vector3(16,22,3);
						GetComponent<BoxCollider>().center  = new Vector3(0,0,0);
					}else{
						GetComponent<BoxCollider>().size = new Vector3(11,11,3);
						GetComponent<BoxCollider>().center  = new Vector3(0,0,0);
					}
					just1 = true;just2 = true;just3 = true;
				}
			}
		}
	}
	private bool checkOne = true;
	private bool just1 = true;
	private bool just2 = true;
	private bool just3 = true;
	void OnTriggerEnter(Collider collision)
	{
		// checkOne admits one ball at a time, and a big ball is never swallowed.
		if(collision.gameObject.tag == "ball" && checkOne && !GameInfo.ballBig  )
		{
			_audio.PlayEffect(1);
			checkOne = false;
			eatBall = true;
			// The ball stays hidden until ClamTiming reactivates it.
			collision.gameObject.active = false;
			ps.StopAnim();
			ps.PlayAnim("close");
			StartCoroutine(ClamTiming(collision.gameObject));
		}
		else if(collision.gameObject.tag == "string" && tolerance && GameInfo.gameState == GameInfo.GameStates.play)
		{
			// tolerance blocks further rope cuts until CutTiming clears it one second later.
			tolerance = false;
			rc = GameObject.Find("Rope(Clone)").transform.GetChild(0).gameObject.GetComponent<RopeControl>();
			rc.LineLengthControl (0,"shoot");
			StartCoroutine(CutTiming());
		}
	}
	private bool tolerance = true;
	private IEnumerator CutTiming()
	{
		yield return new WaitForSeconds(1f);
		tolerance = true;
	}

	private IEnumerator ClamTiming(GameObject ball)
	{
		yield return new WaitForSeconds(0.5f);
		ps.PlayAnim("open");
		ball.active = true;
		ball.GetComponent<Ball>().ActiveBall();
		_audio.PlayEffect(13);

		// Picks one of three sideways force strengths. For example, rndNum 1 gives 1500, which a
		// Right clam turns into -1500 and a Center clam flips with even odds.
		int rndNum = Random.Range(0, 3);
		int xVal = 0;
		switch(rndNum)
		{
		case 0:
			xVal = 800;break;
		case 1:
			xVal = 1500;break;
		case 2:
			xVal = 3000;break;
		}

		switch(_clam)
		{
		case Clam.Left:
			break;
		case Clam.Right:
			xVal *= -1;
			break;
		case Clam.Center:
			if(Random.Range(0,2)==1)
				xVal *= -1;
			break;
		}

		// Every released ball also gets the same -2500 push along z.
		ball.rigidbody.AddForce(new Vector3(xVal,0,-2500)); 
		yield return new WaitForSeconds(0.1f);
		// checkOne stays false for 0.1 s after the release, so a ball entering in that window is
		// ignored.
		checkOne = true;
		eatBall = false;
		// Clearing elapsedTime and the flags restarts the open, blink and close cycle from zero.
		elapsedTime = 0;
		just1 = true;just2 = true;just3 = true;
	}


}
