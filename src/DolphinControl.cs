/*
 * Moves a group of dolphin sprites back and forth along x between leftLimit and rightLimit,
 * starting after delayTime. On passing a limit the transform stops for a random 5 to 10 seconds.
 * It then swims the other way at 0.02 units per frame, with every sprite switched to the matching
 * animation. While the game is paused the sprite animations are stopped.
 */
using UnityEngine;

public class DolphinControl : MonoBehaviour
{
	public Fish _fish = Fish.Left;
	public enum Fish{Left,Right}

	public float delayTime = 1;
	public float leftLimit = -13;
	public float rightLimit = 13;
	private bool takeTurns = true;
	private bool checkOne = true;
	private bool checkTwo = true;
	private bool canMove;
	private bool checkMove = true;
	private bool createRnd = true;
	/// <summary>
	/// Each element needs a PackedSprite; it is looked up on every element every frame.
	/// </summary>
	public GameObject[] dolphines;
	private float gapTime;
	private int rndNum;
	private Transform myTransform;


	void Start()
	{
		myTransform = transform;
		if(_fish == Fish.Left)
		{
			takeTurns = true;
			for(int i=0;i<dolphines.Length;i++)
			{
				dolphines[i].GetComponent<PackedSprite>().PlayAnim("SwimLeft");
			}
		}
		else
		{
			takeTurns = false;
			for(int i=0;i<dolphines.Length;i++)
			{
				dolphines[i].GetComponent<PackedSprite>().PlayAnim("SwimRight");
			}
		}	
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
			for(int i=0;i<dolphines.Length;i++)
			{
				dolphines[i].GetComponent<PackedSprite>().StopAnim();
			}
		}
		else
		{
			for(int i=0;i<dolphines.Length;i++)
			{
				dolphines[i].GetComponent<PackedSprite>().UnpauseAnim();
			}


			if(canMove)
			{
				// checkOne and checkTwo let each limit fire once until the opposite limit is
				// reached, so the turn is not repeated while the group is still beyond the limit.
				if(myTransform.position.x < leftLimit && checkOne)
				{
					checkOne = false;
					checkTwo = true;
					takeTurns = false;

					checkMove = false; createRnd = true; gapTime = 0;
					for(int i=0;i<dolphines.Length;i++)
					{
						dolphines[i].GetComponent<PackedSprite>().PlayAnim("SwimRight");
					}			

				}else if(myTransform.position.x > rightLimit && checkTwo)
				{
					checkTwo = false;
					checkOne = true;
					takeTurns = true;

					checkMove = false; createRnd = true; gapTime = 0;
					for(int i=0;i<dolphines.Length;i++)
					{
						dolphines[i].GetComponent<PackedSprite>().PlayAnim("SwimLeft");
					}				
				}
				if(checkMove)
				{
					if(takeTurns)
					{
						myTransform.Translate(new Vector3(-0.02f,0,0));
					}else{
						myTransform.Translate(new Vector3(0.02f,0,0));
					}
				}else{
					gapTime += Time.deltaTime;
					if(createRnd)
					{
						createRnd = false;
						// The integer Range excludes its upper bound, so the wait is 5 to 10 whole
						// seconds.
						rndNum = Random.Range(5, 11);
					}
					if(gapTime > rndNum)
					{
						checkMove = true;
					}
				}
			}
		}
	}
}
