/*
 * Counts level time and ball time while the shared game state is play, and writes the level time
 * as minutes and seconds to the game UI's time text. It also raises the shared ball speed limits
 * step by step as ball time grows, with higher tables for higher pack numbers. When this object
 * has no child transforms left, LevelFinish rates the run with stars from the elapsed time, stores
 * the times in GameInfo and asks the engine for the next level. Start needs the "_GameEngine" and
 * "GameUI(Clone)" objects to exist.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour 
{	
	GameEngine _game;
	
	Transform myTransform;
	
	/// <summary>
	/// Guards LevelFinish so the rating and the NextLevel call run only once, even though Update
	/// keeps calling it on later frames.
	/// </summary>
	bool finishLevel = true;
	float playTime = 0;
	TextMesh guc;
	[HideInInspector]
	public float ballTime = 0;
	
	public int life = 1;
	
	/// <summary>
	/// Star thresholds in seconds: a time up to timeStep1 earns 3 stars, up to timeStep2 earns 2
	/// stars, and anything longer earns 1.
	/// </summary>
	public int timeStep1 = 50;
	public int timeStep2 = 70;
	
	// Use this for initialization
	void Start () 
	{
		GameInfo.isPause = false;
		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		guc = GameObject.Find("GameUI(Clone)").GetComponent<GameUIController>()._time;
		myTransform = transform;
		// Clears the rating left from an earlier level until LevelFinish sets a new one.
		GameInfo.star = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameInfo.gameState == GameInfo.GameStates.play)
		{
			playTime += Time.deltaTime;
			ballTime += Time.deltaTime;
			
			guc.text = FormatTime(playTime).ToString();
			
			// The level counts as cleared once every child of this object is gone.
			if(myTransform.GetChildCount() == 0)
				LevelFinish();
			else
			{				
				// Each pack sets maxVelocity and minVelocity from the ballTime band it falls in.
				// For example, pack 3 at ballTime 45 falls in the 30 to 60 band, giving a max of
				// 16 and a min of 15. Packs 5 and above share the last table, and a packNum below
				// 1 leaves both limits unchanged.
				if(GameInfo.packNum == 1)
				{
					// Each band includes its lower bound, so ballTime exactly 15 already uses the
					// second step.
					if(ballTime < 15)
						GameInfo.maxVelocity = 12;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.maxVelocity = 13;
					else if(ballTime >= 30 && ballTime < 60)
						GameInfo.maxVelocity = 13;
					else if(ballTime >= 60)
						GameInfo.maxVelocity = 14;

                    if (ballTime < 15)
                        GameInfo.minVelocity = 11;
                    else if (ballTime >= 15 && ballTime < 30)
                        GameInfo.minVelocity = 12;
                    else if (ballTime >= 30 && ballTime < 60)
                        GameInfo.minVelocity = 12;
                    else if (ballTime >= 60)
                        GameInfo.minVelocity = 13;
				}
				else if(GameInfo.packNum == 2)
				{
					if(ballTime < 15)
						GameInfo.maxVelocity = 13;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.maxVelocity = 14;
					else if(ballTime >= 30 && ballTime < 45)
						GameInfo.maxVelocity = 15;
					else if(ballTime >= 45 && ballTime < 60)
						GameInfo.maxVelocity = 15;
					else if(ballTime >= 60)
						GameInfo.maxVelocity = 17;

                    if (ballTime < 15)
                        GameInfo.minVelocity = 12;
                    else if (ballTime >= 15 && ballTime < 30)
                        GameInfo.minVelocity = 13;
                    else if (ballTime >= 30 && ballTime < 45)
                        GameInfo.minVelocity = 14;
                    else if (ballTime >= 45 && ballTime < 60)
                        GameInfo.minVelocity = 14;
                    else if (ballTime >= 60)
                        GameInfo.minVelocity = 16;
				}
				else if(GameInfo.packNum == 3)
				{
					if(ballTime < 15)
						GameInfo.maxVelocity = 14;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.maxVelocity = 15;
					else if(ballTime >= 30 && ballTime < 60)
						GameInfo.maxVelocity = 16;
					else if(ballTime >= 60 && ballTime < 90)
						GameInfo.maxVelocity = 17;
					else if(ballTime >= 90)
						GameInfo.maxVelocity = 18;

                    if (ballTime < 15)
                        GameInfo.minVelocity = 13;
                    else if (ballTime >= 15 && ballTime < 30)
                        GameInfo.minVelocity = 14;
                    else if (ballTime >= 30 && ballTime < 60)
                        GameInfo.minVelocity = 15;
                    else if (ballTime >= 60 && ballTime < 90)
                        GameInfo.minVelocity = 16;
                    else if (ballTime >= 90)
                        GameInfo.minVelocity = 17;
				}
				else if(GameInfo.packNum == 4)
				{
					if(ballTime < 15)
						GameInfo.maxVelocity = 15;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.maxVelocity = 16;
					else if(ballTime >= 30 && ballTime < 60)
						GameInfo.maxVelocity = 17;
					else if(ballTime >= 60 && ballTime < 90)
						GameInfo.maxVelocity = 18;
					else if(ballTime >= 90)
						GameInfo.maxVelocity = 19;

                    if (ballTime < 15)
                        GameInfo.minVelocity = 14;
                    else if (ballTime >= 15 && ballTime < 30)
                        GameInfo.minVelocity = 15;
                    else if (ballTime >= 30 && ballTime < 60)
                        GameInfo.minVelocity = 16;
                    else if (ballTime >= 60 && ballTime < 90)
                        GameInfo.minVelocity = 17;
                    else if (ballTime >= 90)
                        GameInfo.minVelocity = 18;
				}
				else if(GameInfo.packNum >= 5)
				{
					if(ballTime < 15)
						GameInfo.maxVelocity = 16;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.maxVelocity = 17;
					else if(ballTime >= 30 && ballTime < 60)
						GameInfo.maxVelocity = 18;
					else if(ballTime >= 60 && ballTime < 90)
						GameInfo.maxVelocity = 19;
					else if(ballTime >= 90)
						GameInfo.maxVelocity = 20;
					
					if(ballTime < 15)
						GameInfo.minVelocity = 15;
					else if(ballTime >= 15 && ballTime < 30)
						GameInfo.minVelocity = 16;
					else if(ballTime >= 30 && ballTime < 60)
						GameInfo.minVelocity = 17;
					else if(ballTime >= 60 && ballTime < 90)
						GameInfo.minVelocity = 18;
					else if(ballTime >= 90)
						GameInfo.minVelocity = 19;
				}
			}
		}
	}
	
	public void LevelFinish()
	{		
		if(finishLevel)
		{
			finishLevel = false;
			
			GameInfo.gameState = GameInfo.GameStates.finish;
			
			// With the defaults of 50 and 70, a playTime of 62.3 is over 50 but not over 70, so it
			// earns 2 stars.
			if(playTime <= timeStep1)
				GameInfo.star = 3;
			else if(playTime > timeStep1 && playTime <= timeStep2)
				GameInfo.star = 2;
			else
				GameInfo.star = 1;
			
			GameInfo.totalTime = playTime;
			
			// Rounds to one decimal place: 62.34 times 10 is 623.4, which rounds to 623 and
			// divides back to 62.3.
			GameInfo.playedTime = Mathf.RoundToInt(playTime * 10) / 10f;
			
			_game.NextLevel();
		}
	}
	
	string FormatTime(float fTime)
	{
		System.TimeSpan tsTime = System.TimeSpan.FromSeconds(fTime);
	
		// Only the argument indexes 1 and 2, minutes and seconds, appear in the output. Hours and
		// milliseconds are passed but not shown, so 75.4 s shows "01:15" and 3700 s shows "01:40".
		string ret = string.Format("{1:D2}:{2:D2}", tsTime.Hours, tsTime.Minutes, tsTime.Seconds, tsTime.Milliseconds);
		return ret;
	}
}
