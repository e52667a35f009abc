/*
 * Tap-to-play prompt shown before a level starts. Start resets the time scale, shows the level
 * number for the current mode, sets the ball count to one, starts music track 1 and zeroes the
 * level's ballTime. Update animates a pointing hand while the game is neither paused nor showing
 * help. A mouse release inside the button area spawns the ball and removes the whole prompt
 * through its parent.
 */
using UnityEngine;

public class TapToPlay : MonoBehaviour {
	private float _width;
	private float _height;
	private GameEngine _game;
	private AudioControl _audio;
	private MenuController mc;
	
	public TextMesh gt;
	public GameObject hand;
	public GameObject point;
	private PackedSprite ps;
	
	private bool turnDir = true;
	private bool callOne = true;
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 1.0f;
		
		if(GameInfo.gameMode==GameInfo.MODE_MAIN)
		{
			gt.text = "level "+GameInfo.playLevel.ToString();
		}
		else
		{ 
			gt.text = "level "+GameInfo.playLevelFree.ToString();
		}
		GameInfo.ballCount = 1;
		
		
		GameObject GameEngine = GameObject.Find("_GameEngine");
		_game = GameEngine.GetComponent<GameEngine>();
		_audio = GameEngine.GetComponent<AudioControl>();
		_audio.PlayBGM(1);
		
		mc = GameEngine.GetComponent<MenuController>();
		
		ps = point.GetComponent<PackedSprite>();
		
		// Screen size is read once, so the click test below uses the resolution at Start.
		_width = Screen.width;
		_height = Screen.height;
		
		GameObject level = GameObject.FindWithTag("Level");
		LevelControl control = level.GetComponent<LevelControl>();
		control.ballTime = 0;
		
	}
	
	void Update () {
		if(!GameInfo.isPause && !GameInfo.showHelpBtn)
		{
			// Reaching x -5.3 plays the point animation once; callOne re-arms it only after the
			// hand is at or left of -6.5, where the hand also switches to moving up and left.
			if(hand.transform.localPosition.x >= -5.3f && callOne)
			{
				callOne = false;
				turnDir = true;
				ps.PlayAnim(0);
			}
			else if(hand.transform.localPosition.x <= -6.5f)
			{
				turnDir = false;
				callOne = true;
			}
			
			if(turnDir)
			{
				hand.transform.Translate(new Vector3(0.05f,-0.05f,0));
			}
			else
			{
				hand.transform.Translate(new Vector3(-0.08f,0.08f,0));	
			}
		}
		
		//for computer
		if(Input.GetMouseButtonUp(0)){
			// Mouse coordinates are normalized to 0 to 1 from the bottom-left corner. Example: on
			// a 1920 by 1080 screen, a release at (500, 200) gives 0.26 and 0.185, inside the
			// button box.
			float realx = Input.mousePosition.x/_width;
			float realy = Input.mousePosition.y/_height;
			
			if(realx>0.2f && realx<0.35f && realy>0.1f && realy<0.28f){
				TouchedButton();
			}
		}
	}
	
	void TouchedButton(){
		if(GameInfo.gameState!=GameInfo.GameStates.pause && !GameInfo.showHelpBtn){
			_audio.PlayEffect(5);
			_audio.PlayBGM(2);
			
			_game.GenerateBall();
			// Destroying the parent removes the prompt and everything under it, including this
			// script.
			Destroy(transform.parent.gameObject);
		}
	}
	
	void TouchedButtonMain()
	{
		// Clears the game, plays a click and switches to menu 0 before the prompt is removed.
		_game.CleanGame(string.Empty);
		_audio.MenuClick();
		mc.ChangeMenu(0);//menu ui
		Destroy(transform.parent.gameObject);
	}
}
