/*
 * Runs the pause overlay. Escape or the bottom-right button resumes, the bottom-left button cleans
 * the game and opens menu 0, and the bottom-middle one cleans with "check", plays background music
 * 0 and opens menu 3. Clicks are mapped to fractions of the screen size. Only the first accepted
 * press acts until Waiting is called, which AskQuit does when its dialog is dismissed. Each path
 * sets GameInfo.forBuyBtn again and destroys the overlay.
 */
using UnityEngine;

public class PauseController : MonoBehaviour 
{
	MenuController mc;
	GameEngine _game;
	AudioControl _audio;
	bool justOne = true;
	
	int xVal = 640;
	int yVal = 960;
	
	// Use this for initialization
	void Start () 
	{
		GameInfo.forBuyBtn = false;
		GameInfo.checkButton = false;	
		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
		mc = go.GetComponent<MenuController>();
		
		if(GameInfo.oldGeneration)
		{
			xVal = 320;
			yVal = 480;
		}

        xVal = Screen.width;
        yVal = Screen.height;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Escape sets clickEscape, which also blocks repeated Escape presses for as long as it
        // stays set.
        if (Input.GetKeyDown(KeyCode.Escape) && !GameInfo.clickEscape && !GameInfo.clickGameCenter)
        {
            GameInfo.clickEscape = true;
            BackTo(0);
        }
		
		if(Input.GetMouseButtonUp(0))
		{
			float vx = Input.mousePosition.x / xVal;
			float vy = Input.mousePosition.y / yVal;
			
			if(vx > 0.71 && vx < 0.9 && vy > 0.025 && vy < 0.125)
				BackTo(0);
			else if(vx > 0.08 && vx < 0.27 && vy > 0.025 && vy < 0.125)
				BackTo(1);
			else if(vx > 0.4 && vx < 0.6 && vy > 0.025 && vy < 0.125)
				BackTo(2);
		}
	}
	
	/// <summary>
	/// Lets the overlay act on a press again.
	/// </summary>
	public void Waiting()
	{
		justOne = true;
	}
	
	void BackTo(int idx)
	{	
		if(justOne)
		{
			justOne = false;			
			GameInfo.clickEscape = true;
            _audio.MenuClick();
			
			if(idx == 0)
			{
				GameInfo.isPause = false;
				
				// Resuming goes back to the ready state instead of play when the pause came from
				// ready. It also unpauses audio and restores a time scale of 1.
				if(GameInfo.readyPause)
				{
					GameInfo.gameState = GameInfo.GameStates.ready;	
					GameInfo.readyPause = false;
				}
				else
					GameInfo.gameState = GameInfo.GameStates.play;
				
				AudioListener.pause = false;
                GameInfo.checkButton = true;

                Time.timeScale = 1; 

                GameInfo.forBuyBtn = true;
				Destroy(this.gameObject);
			}
			else if(idx == 1)
			{
				_game.CleanGame(string.Empty);
				mc.ChangeMenu(0);
				
				GameInfo.forBuyBtn = true;	
				GameInfo.readyPause = false;
				Destroy(this.gameObject);
			}
			else if(idx == 2)
			{
				_game.CleanGame("check");
				_audio.PlayBGM(0);
				mc.ChangeMenu(3);
				
				GameInfo.forBuyBtn = true;
				GameInfo.readyPause = false;
				Destroy(this.gameObject);
			}
		}
	}
}
