/*
 * Moves a stingray along x on a row chosen by _row, during play and finish, and for Abnormal rays
 * also in playStop. During play it turns at x ≥ 7 and x ≤ -7 at most four times, refitting its own
 * collider and the child collider to each new facing. Once it is beyond x = ±15, Timing waits four
 * seconds and places it at x = ±14 on the side it left from. Abnormal rays also change row on each
 * return, stepping z by 3 toward -17 and then back toward their starting row.
 */
using UnityEngine;
using System.Collections;

public class StingRayControl : MonoBehaviour
{
	public StingRay _sting = StingRay.Normal;
	public enum StingRay{Normal,Abnormal}

	public bool fromLeft = true;
	/// <summary>
	/// Row 1 to 15 is mapped to a z depth in Start; rows 13 and 14 share -15.
	/// </summary>
	public int _row = 3;
	public float multipleValue = 1;
	/// <summary>
	/// Signed step per frame along local x, set to ±0.1 × multipleValue at each turn.
	/// </summary>
	private float translateValue = 0.1f;

	private float zPos;

	private bool justOne = true;
	private bool canMove = true;
	private Transform myTransform;
	private bool appearFromLeft;

	/// <summary>
	/// Counts passes of the ±7 turn points; only passes while cnt is below 4 reverse the ray.
	/// </summary>
	private int cnt;
	private bool takeTurns;
	private bool checkOne = true;
	private bool checkTwo = false;
	/// <summary>
	/// Row step applied to zPos when an Abnormal ray returns: -3 going deeper, +3 coming back.
	/// </summary>
	private int temp = -3;
	/// <summary>
	/// The starting row depth, used as the upper bound of an Abnormal ray's z range, with -17 as
	/// the lower bound.
	/// </summary>
	private float zLimit;

	/// <summary>
	/// BoxCollider on the first child, recentred at each turn.
	/// </summary>
	private BoxCollider dummy;

	private PackedSprite ps;

	void Start()
	{
		ps = GetComponent<PackedSprite>();
		myTransform = transform;
		
		if(GameInfo.oldGeneration)
			myTransform.localScale = new Vector3(0.12f,0.12f,1);
		else
			myTransform.localScale = new Vector3(0.24f,0.24f,1);
		
		switch(_row)
		{
		case 1:		zPos = 2.7f;	break;
		case 2:		zPos = 1.2f;	break;
		case 3:		zPos = -0.3f;	break;
		case 4:		zPos = -1.8f;	break;
		case 5:		zPos = -3.3f;	break;
		case 6:		zPos = -4.8f;	break;
		case 7:		zPos = -6.3f;	break;
		case 8:		zPos = -7.8f;	break;
		case 9:		zPos = -9.3f;	break;
		case 10:	zPos = -10.5f;	break;
		case 11:	zPos = -12f;	break;
		case 12:	zPos = -13.5f;	break;
		case 13:	zPos = -15f;	break;
		case 14:	zPos = -15f;	break;
		case 15:	zPos = -16.5f;	break;
		}
		zLimit = zPos;
		ps.StopAnim();
		if(fromLeft)
		{
			// Starts at ±14, inside the ±15 bounds that start Timing.
			myTransform.position = new Vector3(-14,0,zPos);
			ps.PlayAnim("SwimRight");
			translateValue = 0.1f*multipleValue;
			appearFromLeft = true;
		}
		else
		{
			myTransform.position = new Vector3(14,0,zPos);
			ps.PlayAnim("SwimLeft");
			translateValue = -0.1f*multipleValue;
			appearFromLeft = false;
			takeTurns = true;
		}

		dummy = myTransform.GetChild(0).gameObject.GetComponent<BoxCollider>();

	}
	void Update()
	{
		if(GameInfo.gameState == GameInfo.GameStates.pause)
			ps.PauseAnim();
		else
			ps.UnpauseAnim();

		if(GameInfo.gameState == GameInfo.GameStates.playStop)
		{
			// In playStop only Abnormal rays keep moving, and only while they are within x -20 to
			// 20.
			if(_sting == StingRay.Abnormal)
			{
				if(myTransform.position.x > -20)
				{
					if(myTransform.position.x < 20)
						myTransform.Translate(new Vector3(translateValue,0,0));
				}
			}
		}else if(GameInfo.gameState == GameInfo.GameStates.play && canMove)
		{
			if(appearFromLeft)
			{
				// From the left, takeTurns flips at each turn point. Starting at -14, the ray
				// turns at 7, -7, 7 and -7, then with cnt at 4 it passes 7 without turning and
				// leaves past 15.
				if(myTransform.position.x >= 7 && !takeTurns)
				{
					if(cnt<4)
					{
						ps.PlayAnim("SwimLeft");
						// The body box and the child box are mirrored to the new facing, with
						// larger local values at the oldGeneration scale.
						if(GameInfo.oldGeneration)
						{
							GetComponent<BoxCollider>().center = new Vector3(-10,0.73f,0);
							GetComponent<BoxCollider>().size = new Vector3(23,8,3);
							dummy.size = new Vector3(3,3,0.3f);
							dummy.center = new Vector3(1.2f,0,0.17f);
						}
						else
						{
							GetComponent<BoxCollider>().center = new Vector3(-5,0,0);
							dummy.center = new Vector3(0.7f,0,0.1f);
						}
						translateValue = -0.1f*multipleValue;
					}
					cnt++;
					takeTurns = true;
				}else if(myTransform.position.x <= -7 && takeTurns)
				{
					
					if(cnt<4)
					{
						ps.PlayAnim("SwimRight");
						if(GameInfo.oldGeneration)
						{
							GetComponent<BoxCollider>().center = new Vector3(9,0.73f,0);
							GetComponent<BoxCollider>().size = new Vector3(23,8,3);
							dummy.size = new Vector3(2,3,0.3f);
							dummy.center = new Vector3(-1.2f,0,0.22f);
						}else
						{
							GetComponent<BoxCollider>().center = new Vector3(5,0,0);
							dummy.center = new Vector3(-0.7f,0,0.1f);
						}
						translateValue = 0.1f*multipleValue;
					}
					cnt++;
					takeTurns = false;
				}
				myTransform.Translate(new Vector3(translateValue,0,0));
			}else{
				// This mirrors the branch above with takeTurns inverted. A ray starting at x = 14
				// has takeTurns true, so the ≥ 7 check fires on its first frame and uses up one of
				// the four counts.
				if(myTransform.position.x <= -7 && !takeTurns)
				{
					if(cnt<4)
					{
						ps.PlayAnim("SwimRight");
						if(GameInfo.oldGeneration)
						{
							GetComponent<BoxCollider>().center = new Vector3(9,0.73f,0);
							GetComponent<BoxCollider>().size = new Vector3(23,8,3);
							dummy.size = new Vector3(2,3,0.3f);
							dummy.center = new Vector3(-1.2f,0,0.22f);
						}else
						{
							GetComponent<BoxCollider>().center = new Vector3(5,0,0);
							dummy.center = new Vector3(-0.7f,0,0.1f);
						}
						translateValue = 0.1f*multipleValue;
					}
					cnt++;
					takeTurns = true;
				}else if(myTransform.position.x >= 7 && takeTurns)
				{
					if(cnt<4)
					{
						ps.PlayAnim("SwimLeft");
						if(GameInfo.oldGeneration)
						{
							GetComponent<BoxCollider>().center = new Vector3(-10,0.73f,0);
							GetComponent<BoxCollider>().size = new Vector3(23,8,3);
							dummy.size = new Vector3(3,3,0.3f);
							dummy.center = new Vector3(1.2f,0,0.17f);
						}else
						{
							GetComponent<BoxCollider>().center = new Vector3(-5,0,0);
							dummy.center = new Vector3(0.7f,0,0.1f);
						}
						translateValue = -0.1f*multipleValue;
					}
					cnt++;
					takeTurns = false;
				}
				myTransform.Translate(new Vector3(translateValue,0,0));
			}
		}else if(GameInfo.gameState == GameInfo.GameStates.finish)
		{
			myTransform.Translate(new Vector3(translateValue,0,0));
		}
		if(myTransform.position.x < -15 || myTransform.position.x > 15)
		{
			// justOne starts one Timing per exit, since the ray stays outside ±15 for many frames
			// during the wait.
			if(justOne)
			{
				justOne = false;
				StartCoroutine(Timing());
			}
		}
	}

	private IEnumerator FinishTiming()
	{
		myTransform.localEulerAngles = new Vector3(90,180,0);
		bool temp = true;
		while(temp)
		{
			myTransform.Translate(new Vector3(0,0.1f,0));
			
			yield return true;
		}
	}
	
	private IEnumerator Timing()
	{
		yield return new WaitForSeconds(4);
		// For row 3 (zLimit -0.3), an Abnormal ray returns at -3.3, -6.3 and so on down to -15.3,
		// then at -17 after clamping from -18.3. It then climbs by 3 to -14 and upward until it
		// clamps back to -0.3, where temp turns negative again.
		if(myTransform.position.z <=-17 && checkOne == true)
		{
			checkOne = false;checkTwo = true;
			temp = 3;
		}
		else if(myTransform.position.z >=zLimit && checkTwo == true)
		{
			checkOne = true;checkTwo = false;
			temp = -3;
		}
		if(_sting == StingRay.Abnormal)
		{
			zPos += temp;			
			if(zPos <=-17)
			{
				zPos=-17;
			}
			else if(zPos>= zLimit)
			{
				zPos=zLimit;
			}
		}
		// The ray reappears at ±14 on the side it left from, and cnt is cleared so its turns count
		// from zero again.
		if(myTransform.position.x >0)
		{
			myTransform.position = new Vector3(14,0,zPos);
			appearFromLeft = false;
			takeTurns = true;
		}
		else
		{
			myTransform.position = new Vector3(-14,0,zPos);
			appearFromLeft = true;
			takeTurns = false;
		}
		cnt = 0;
		justOne = true;
	}
}
