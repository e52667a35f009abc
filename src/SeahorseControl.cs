/*
 * Animates a seahorse with one of two self-restarting coroutines chosen by packNum. With packNum
 * 0, MoveMainTiming swims it right until x passes -2, waits 1 to 3 s, swims left past -6.5, waits
 * 5, 10 or 15 s and starts again. Otherwise MoveTiming raises it until z passes -23, zigzags it
 * sideways between x limits set by packNum, and lowers it below z -26. It then jumps to the other
 * start position facing the opposite way and waits before the next lap. Update only pauses and
 * resumes the animation.
 */
using UnityEngine;
using System.Collections;

public class SeahorseControl : MonoBehaviour
{

	public Seahorse _horse = Seahorse.Left;
	public enum Seahorse{Left,Right}
	
	private PackedSprite ps;
	private Transform myTransform;
	private bool canMove;

	/// <summary>
	/// 3 and 4 choose the two start positions and the sideways limits; 0 selects MoveMainTiming.
	/// </summary>
	public int packNum = 3;

	private Vector3 firstPosition;
	private Vector3 secondPosition;

	private bool takeTurns = true;
	private bool toLeft = true;
	private float xVal = -1f;

	void Start()
	{
		ps = GetComponent<PackedSprite>();
		myTransform = transform;

		if(packNum == 3)
		{
			firstPosition = new Vector3(9.5f, -1.5f, -28f);
			secondPosition = new Vector3(6f, -1.5f, -28f);
		}else if(packNum == 4)
		{
			firstPosition = new Vector3(-1f, -1.5f, -28f);
			secondPosition = new Vector3(-5.5f, -1.5f, -28f);
		}

		
		if(_horse == Seahorse.Left)
		{
			takeTurns = true;
			toLeft = true;
			ps.PlayAnim("SwimLeft");
		}
		else
		{
			takeTurns = false;
			toLeft = false;
			ps.PlayAnim("SwimRight");			
		}


		if(packNum == 0)
			StartCoroutine(MoveMainTiming());
		else
			StartCoroutine(MoveTiming());
	}

	private IEnumerator MoveMainTiming()
	{
		ps.PlayAnim("SwimRight");
		ps.textureAnimations[0].framerate = 30;
		ps.textureAnimations[1].framerate = 30;

		bool temp = true;
		while(temp)
		{
			myTransform.Translate (new Vector3(0.02f,0,0));
			if(myTransform.position.x > -2)
			{
				temp = false;
			}
			// Yielding a plain value waits one frame, so each loop pass moves 0.02 units.
			yield return true;
		}
		int rndNum = Random.Range(0,3);
		if(rndNum == 0)
			yield return new WaitForSeconds(1f);
		else if(rndNum == 1)
			yield return new WaitForSeconds(2f);
		else if(rndNum == 2)
			yield return new WaitForSeconds(3f);

		ps.PlayAnim("SwimLeft");
		temp = true;
		while(temp)
		{
			myTransform.Translate (new Vector3(-0.02f,0,0));
			if(myTransform.position.x < -6.5)
			{
				temp = false;
			}
			yield return true;
		}
		rndNum = Random.Range(0,3);
		if(rndNum == 0)
			yield return new WaitForSeconds(5);
		else if(rndNum == 1)
			yield return new WaitForSeconds(10);
		else if(rndNum == 2)
			yield return new WaitForSeconds(15);

		// Each lap starts a new coroutine as this one ends, so the route repeats indefinitely.
		StartCoroutine(MoveMainTiming ());
	}

	private IEnumerator MoveTiming()
	{
		bool temp = true;
		while(temp)
		{
			// Translate moves along local axes by default; the loop ends once world z passes -23.
			myTransform.Translate (new Vector3(0,0.05f,0));
			if(myTransform.position.z > -23)
			{
				temp = false;
			}
			yield return true;
		}

		yield return new WaitForSeconds(1);
		ps.textureAnimations[0].framerate = 30;
		ps.textureAnimations[1].framerate = 30;
		temp = true; int cnt = 1;
		float limitX1 = 6;
		float limitX2 = 10;
		if(packNum == 4)
		{
			limitX1 = -5.5f;
			limitX2 = 0;
		}
		while(temp)
		{
			// cnt runs from 1 up to 11 and takeTurns flips whenever it returns to 1, so the
			// vertical drift changes sign every 10 frames, giving a zigzag.
			if(cnt % 10 == 1)
			{
				cnt = 1;
				if(takeTurns == true)
					takeTurns = false;
				else
					takeTurns = true;
			}
			if(takeTurns )
			{
				// Scaled by deltaTime, so both the sideways and the vertical motion run at 1 unit
				// per second.
				myTransform.Translate (new Vector3(xVal,-1,0) * Time.deltaTime);
				
			}else
			{
				myTransform.Translate (new Vector3(xVal,1,0) * Time.deltaTime);
			}
			yield return true;
			cnt++;

			// For packNum 3 the zigzag ends outside x 6 to 10; for packNum 4 it ends outside -5.5
			// to 0.
			if(myTransform.position.x<limitX1 || myTransform.position.x > limitX2)
				temp =false;
		}
		yield return new WaitForSeconds(1);
		
		temp = true;
		while(temp)
		{
			myTransform.Translate (new Vector3(0,-0.05f,0));
			if(myTransform.position.z <-26)
			{
				temp = false;
			}
			yield return true;
		}

		// Alternates sides each lap. After a leftward lap it restarts at secondPosition heading
		// right, and after a rightward lap at firstPosition heading left.
		if(toLeft)
		{
			toLeft = false;
			myTransform.position = secondPosition;
			xVal = 1;
			ps.PlayAnim("SwimRight");	
		}else{
			toLeft = true;
			myTransform.position = firstPosition;
			xVal = -1;
			ps.PlayAnim("SwimLeft");						
		}

		int rndNum = Random.Range(0,3);
		if(rndNum == 0)
			yield return new WaitForSeconds(5);
		else if(rndNum == 1)
			yield return new WaitForSeconds(10);
		else if(rndNum == 2)
			yield return new WaitForSeconds(15);
		StartCoroutine(MoveTiming ());
	}

	void Update()
	{
		if(GameInfo.gameState == GameInfo.GameStates.pause)
		{
			ps.PauseAnim();
		}
		else
		{
			ps.UnpauseAnim();
		}
	}


}
