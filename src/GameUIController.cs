/*
 * Runs the in-game HUD. Update opens the pause screen on Escape or on a tap in the top-right
 * corner, and toggles sound on F; both go through PauseControl, whose int argument picks the
 * action. Pausing sets GameInfo state, stops time and audio, and spawns the pause prefab.
 * LifeControl shows one icon per remaining life.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour {

	public TextMesh score;
	public TextMesh level;
	public GUITexture _pause;
	public GameObject pause;
	public TextMesh _time;
	public GameObject[] _life;
	private bool isAudioOn = true;
	/// <summary>
	/// Screen size used to turn mouse positions into 0 to 1 fractions; oldGeneration forces
	/// 320x480.
	/// </summary>
	int xVal = 640;
	int yVal = 960;

	void Start () 
	{
		// The third and fourth life icons start hidden.
		_life[2].active = false;
		_life[3].active = false;

		if(GameInfo.isAudioOn)
		{
			isAudioOn = true;
			AudioListener.volume = 1;
		}
		else
		{
			isAudioOn = false;
			AudioListener.volume = 0;
		}

		xVal = Screen.width;
		yVal = Screen.height;

		if(GameInfo.oldGeneration)
		{
			xVal = 320;
			yVal = 480;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameInfo.gameState == GameInfo.GameStates.ready)
		{
			_time.text = "00:00"; 
		}

		if(Input.GetKeyDown(KeyCode.Escape) && GameInfo.clickEscape == true && GameInfo.showHelpBtn == false && GameInfo.clickGameCenter == false)
		{
   			GameInfo.clickEscape = false;
   			PauseControl(0);
		}

		if(Input.GetMouseButtonUp(0))
		{
			// On a 640x960 screen a tap at (560, 920) gives 0.875 and about 0.958, which is inside
			// the pause area.
			float xV = Input.mousePosition.x/xVal;
			float yV = Input.mousePosition.y/yVal;

			if(xV > 0.83 && xV < 0.94 && yV > 0.93 && yV < 1.0 && GameInfo.isPause == false && GameInfo.clickGameCenter == false)
			{
   				GameInfo.clickEscape = false;
				PauseControl(0);
			}
		}

		if(Input.GetKeyUp(KeyCode.F))
		{
			PauseControl(1);
		}
	}

	/// <summary>
	/// gubun 0 pauses unless help is showing; any other value toggles sound, only while not paused.
	/// </summary>
	void PauseControl(int gubun)
	{
		if(gubun == 0 && GameInfo.showHelpBtn == false)
		{
			GameInfo.isPause = true;
			
			GameInfo.checkButton = false;
			// Checked before gameState is overwritten, so readyPause records that the pause began
			// in ready.
			if(GameInfo.gameState == GameInfo.GameStates.ready)
			{
				GameInfo.readyPause = true;
			}
			
			GameInfo.gameState = GameInfo.GameStates.pause;
			
			AudioListener.pause = true;
			// Stops physics and scaled-time waits such as Ball's 2.5-second boost until timeScale
			// is restored.
			Time.timeScale = 0;
			
			Instantiate(pause);
		}
		else if(gubun != 0)
		{
			if(!GameInfo.isPause)
			{
				if(isAudioOn)
				{
					isAudioOn = false;
					GameInfo.isAudioOn = false;
					AudioListener.volume = 0;
				}
				else
				{
					isAudioOn = true;
					GameInfo.isAudioOn = true;
					AudioListener.volume = 1;
				}
			}
		}
	}
	public void LifeControl()
	{
		int LL = 0;
		
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			LL = GameInfo.life;
		}
		else
		{
			LL = GameInfo.lifeFree;
		}

		// Turns on as many icons as lives, from index 0 up; _life needs at least four entries.
		switch(LL)
		{
			case 0:
				_life[0].active = false;
				_life[1].active = false;
				_life[2].active = false;
				_life[3].active = false;
				break;
				
			case 1:
				_life[0].active = true;
				_life[1].active = false;
				_life[2].active = false;
				_life[3].active = false;
				break;
				
			case 2:
				_life[0].active = true;
				_life[1].active = true;
				_life[2].active = false;
				_life[3].active = false;
				break;
				
			case 3:
				_life[0].active = true;
				_life[1].active = true;
				_life[2].active = true;
				_life[3].active = false;
				break;
				
			case 4:
				_life[0].active = true;
				_life[1].active = true;
				_life[2].active = true;
				_life[3].active = true;
				break;
		}
	}
}
