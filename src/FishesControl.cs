/*
 * Swims one fish sprite along x between leftLimit and rightLimit after delayTime, reversing at
 * each limit in one of four patterns. Pattern1 turns at once and then waits 5 to 10 s before
 * moving. Pattern3 waits 2 to 4 s with its old animation and turns the sprite only when it sets
 * off. Pattern2 and Pattern4 turn and keep moving without a pause. takeTurns selects the
 * direction, checkOne and checkTwo make each limit fire once, and checkMove, gapTime and rndNum
 * time the pauses.
 */
using UnityEngine;
using System.Collections;

public class FishesControl : MonoBehaviour
{
	public Fish _fish = Fish.Left;
	public enum Fish{Left,Right}
	public MovePattern _pattern = MovePattern.Pattern1;
	public enum MovePattern{Pattern1,Pattern2,Pattern3,Pattern4}

	/// <summary>
	/// Computed once in Start, so changing _speed later does not change the leftward step.
	/// </summary>
	private float _speedReverse;
	/// <summary>
	/// Distance per frame rather than per second, because Translate here is not scaled by
	/// deltaTime.
	/// </summary>
	public float _speed = 0.02f;
	public float delayTime = 1;
	public float leftLimit = -13;
	public float rightLimit = 13;
	private bool takeTurns = true;
	private bool checkOne = true;
	private bool checkTwo = true;
	private bool canMove;
	private bool checkMove = true;
	private bool createRnd = true;

	public float forPattern4;

	private float gapTime;
	private int rndNum;
	private PackedSprite ps;
	private Transform myTransform;

	void Start()
	{
		ps = GetComponent<PackedSprite>();
		myTransform = transform;
		if(_fish == Fish.Left)
		{
			takeTurns = true;
			ps.PlayAnim("SwimLeft");
		}
		else
		{
			takeTurns = false;
			ps.PlayAnim("SwimRight");
		}

		_speedReverse = _speed*-1;
		StartCoroutine(Timing());
	}

	private System.Collections.IEnumerator Timing()
	{
		yield return new WaitForSeconds(delayTime);
		canMove = true;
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


			if(canMove)
			{
				if(_pattern == MovePattern.Pattern1)
				{
					// Crossing the left limit sends the fish right and re-arms checkTwo, so the
					// right limit can fire next.
					if(myTransform.position.x < leftLimit && checkOne)
					{
						checkOne = false;
						checkTwo = true;
						takeTurns = false;

						// Entering the pause restarts gapTime, and createRnd asks for a fresh wait
						// length.
						checkMove = false; createRnd = true; gapTime = 0;
						ps.StopAnim();
						ps.PlayAnim("SwimRight");
					}else if(myTransform.position.x > rightLimit && checkTwo)
					{
						checkTwo = false;
						checkOne = true;
						takeTurns = true;

						checkMove = false; createRnd = true; gapTime = 0;
						ps.StopAnim();
						ps.PlayAnim("SwimLeft");
					}
					if(checkMove)
					{
						if(takeTurns)
						{
							myTransform.Translate(new Vector3(_speedReverse,0,0));
						}else{
							myTransform.Translate(new Vector3(_speed,0,0));
						}
					}else{
						gapTime += Time.deltaTime;
						if(createRnd)
						{
							createRnd = false;
							// Range(5, 11) on ints yields 5 to 10. For example, rndNum 7 resumes
							// movement once gapTime passes 7 seconds.
							rndNum = Random.Range(5, 11);
						}
						if(gapTime > rndNum)
						{
							checkMove = true;
						}
					}
				}
				else if(_pattern == MovePattern.Pattern2)
				{

					if(myTransform.position.x < leftLimit && checkOne)
					{
						checkOne = false;
						checkTwo = true;
						takeTurns = false;
						
						ps.StopAnim();
						ps.PlayAnim("SwimRight");
					}else if(myTransform.position.x > rightLimit && checkTwo)
					{
						checkTwo = false;
						checkOne = true;
						takeTurns = true;

						ps.StopAnim();
						ps.PlayAnim("SwimLeft");
					}
					
					if(takeTurns)
					{
						myTransform.Translate(new Vector3(_speedReverse,0,0));
					}else{
						myTransform.Translate(new Vector3(_speed,0,0));
					}

				}
				else if(_pattern == MovePattern.Pattern3)
				{
					if(myTransform.position.x < leftLimit && checkOne)
					{
						checkOne = false;
						checkTwo = true;
						takeTurns = false;
						checkMove = false; 
						createRnd = true;
						gapTime = 0;
					}else if(myTransform.position.x > rightLimit && checkTwo)
					{
						checkTwo = false;
						checkOne = true;
						takeTurns = true;
						checkMove = false; 
						createRnd = true;
						gapTime = 0;
					}
					
					if(checkMove)
					{
						if(takeTurns)
						{
							myTransform.Translate(new Vector3(_speedReverse,0,0));
						}
						else
						{
							myTransform.Translate(new Vector3(_speed,0,0));
						}
					}
					else
					{
						gapTime += Time.deltaTime;
						if(createRnd)
						{
							createRnd = false;
							// This pattern uses a shorter wait of 2 to 4 seconds.
							rndNum = Random.Range(2,5);
						}
						if(gapTime > rndNum)
						{
							checkMove = true;
							// checkOne is true only after the right limit fired, so the fish now
							// heads left. Otherwise it came from the left limit and heads right.
							if(checkOne)
							{
								ps.PlayAnim("SwimLeft");
							}
							else if( checkTwo)
							{
								ps.PlayAnim("SwimRight");
							}
						}
					}

				}
				else if(_pattern == MovePattern.Pattern4)
				{

					if(myTransform.position.x < leftLimit && checkOne)
					{
						checkOne = false;
						checkTwo = true;
						takeTurns = false;
						
						ps.StopAnim();
						ps.PlayAnim("SwimRight");
					}else if(myTransform.position.x > rightLimit && checkTwo)
					{
						checkTwo = false;
						checkOne = true;
						takeTurns = true;
						
						ps.StopAnim();
						ps.PlayAnim("SwimLeft");
					}
					
					// Pattern4 and Pattern2 run the same steps: they turn the sprite at each limit
					// and move on every frame with no pause.
					if(takeTurns)
					{
						myTransform.Translate(new Vector3(_speedReverse,0,0));
					}else{
						myTransform.Translate(new Vector3(_speed,0,0));
					}
					
				}

			}//can move
		}


	}
}
