/*
 * Handles taps on a result or menu screen using the same screen-fraction rectangles as the
 * stage-complete screen. Start sets GameInfo.checkButton, and when gubun is "completed" it shows
 * the score in yellow; otherwise it plays background music 0. Going back to main and trying again
 * each play a pop and destroy the marker they used. DestroyTiming then waits for the pop to vanish
 * before it either opens the main menu and cleans the game, or readies a retry. Next level skips
 * the pop and readies the next stage at once.
 */
using UnityEngine;
using System.Collections;

public class MenuHandler : MonoBehaviour {
	[System.Serializable]
	public class TouchData{
		public string act;
		public float _x1;
		public float _y1;
		public float _x2;
		public float _y2;
	}

	public string gubun;
	public GameObject pop;
	public Transform popPosMain;
	public Transform popPosRetry;
	public bool clickContinue;
	
	public GameObject gui;
	public TouchData[] touchData;
	
	private GameObject instantiatedPop;
	private float _width;
	private float _height;
	private int touchLength;
	private MenuController mc;
	private GameEngine _game;
	private AudioControl _audio;

	void Start (){
		GameObject gameEngine = GameObject.Find("_GameEngine");
		mc = gameEngine.GetComponent<MenuController>();
		_game = gameEngine.GetComponent<GameEngine>();
		_audio = gameEngine.GetComponent<AudioControl>();
		
		touchLength = touchData.Length;
		GameInfo.checkButton = true;
		
		if(gubun == "completed"){
			// (1, 0.871, 0, 1) is an opaque yellow.
			gui.GetComponent<GUIText>().material.color = new Color(1, 0.871f, 0, 1);
			gui.GetComponent<GUIText>().text = GameInfo.score.ToString();
		}else{
			_audio.PlayBGM(0);
		}
		
		_width = Screen.width;
		_height = Screen.height;
	}
	
	void Update () {
		if(Input.GetMouseButtonUp(0)){
   			float xPercent = Input.mousePosition.x / _width;
    		float yPercent = Input.mousePosition.y / _height;
    		for(int i=0; i<touchLength; i++){
	    		// Every matching rectangle fires, but once a pop exists TouchedButton ignores all
	    		// further actions.
	    		if(xPercent > touchData[i]._x1 && xPercent < touchData[i]._x2 && yPercent > touchData[i]._y1 && yPercent < touchData[i]._y2){
    				TouchedButton(touchData[i].act);
	    		}
	    	}
    	}
	}
	
	void TouchedButton(string act){
		// Continue and new game only play the click sound here. No button answers while a pop plays.
		if( act != null && GameInfo.checkButton && instantiatedPop == null ) {
			switch( act ){
				case "continue":
					_audio.MenuClick();
				break;
				
				case "newgame":
					_audio.MenuClick();
				break;
				
				case "backMain":
					_audio.PlayEffect(18);
					instantiatedPop = Instantiate(pop) as GameObject;
					instantiatedPop.transform.position = popPosMain.position;
					instantiatedPop.GetComponent<PackedSprite>().PlayAnim("Pop");
					Destroy( popPosMain.gameObject );
					StartCoroutine( DestroyTiming(0) );
				break;

				case "nextlevel":
					if(clickContinue){
						_audio.MenuClick();
						_game.Ready("next");
						Destroy( this.gameObject );
					}
				break;
				
				case "tryagain":
					_audio.PlayEffect(18);
					instantiatedPop = Instantiate(pop) as GameObject;
					instantiatedPop.transform.position = popPosRetry.position;
					instantiatedPop.GetComponent<PackedSprite>().PlayAnim("Pop");
					Destroy( popPosRetry.gameObject );
					StartCoroutine( DestroyTiming(1) );
				break;
			}
		}
	}
	
	/// <summary>
	/// idx 0 returns to the main menu; any other value readies a retry. Both wait for the pop,
	/// polled once per frame.
	/// </summary>
	IEnumerator DestroyTiming(int idx) {
		bool temp = true;
		while(temp){
			yield return true;
			if( instantiatedPop == null ) {
				temp = false;
			}
		}

		if(idx == 0){
			mc.ChangeMenu(0);
			_game.CleanGame("");
			Destroy( this.gameObject );
		}else{
			_game.Ready("tryagain");
			Destroy( this.gameObject );
		}
	}
}
