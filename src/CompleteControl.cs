/*
 * Shows the finished-stage score and turns screen taps into button actions. Start caches the
 * engine components from the object named _GameEngine, colours the score text and picks the main
 * or free score by GameInfo.gameMode. Update turns each mouse release into fractions of the screen
 * size and tests them against every touchData rectangle. TouchedButton acts only while
 * GameInfo.checkButton is set and no Game Center press is pending. A next-level press plays a pop,
 * and DestroyTiming waits for that pop object to be gone before readying the next stage and
 * removing this object.
 */
using UnityEngine;
using System.Collections;

public class CompleteControl : MonoBehaviour {
	[System.Serializable]
	public class TouchData{
		public string act;
		public float _x1;
		public float _y1;
		public float _x2;
		public float _y2;
	}

	public bool clickContinue;
	public GameObject gui;
	public GameObject _center;
	public GameObject _centerSelect;
	public GameObject pop;
	public Transform popPos;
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
		_audio.PlayBGM(0);
		
		touchLength = touchData.Length;
		gui.GetComponent<TextMesh>().renderer.material.color = new Color(1, 0.871f, 0, 1);
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			gui.GetComponent<TextMesh>().text = GameInfo.score.ToString();
		else
			gui.GetComponent<TextMesh>().text = GameInfo.scoreFree.ToString();
		
		if(GameInfo.gameCenter){
			_center.SetActiveRecursively(true);
		}else{
			_center.SetActiveRecursively(false);
		}
		
		_width = Screen.width;
		_height = Screen.height;
	}
	
	void Update () {
		if(Input.GetMouseButtonUp(0)){
   			float xPercent = Input.mousePosition.x / _width;
    		float yPercent = Input.mousePosition.y / _height;
    		Debug.Log(xPercent + " , " + yPercent);   
    		for(int i=0; i<touchLength; i++){
	    		// Overlapping rectangles each fire, so one tap can trigger several actions.
	    		if(xPercent > touchData[i]._x1 && xPercent < touchData[i]._x2 && yPercent > touchData[i]._y1 && yPercent < touchData[i]._y2){
    				TouchedButton(touchData[i].act);
	    		}
	    	}
    	}
	}
	
	void TouchedButton(string act){
		// Nothing in this class clears GameInfo.clickGameCenter, so after a Game Center press
		// every button here stays dead until other code resets it.
		if( act != null && GameInfo.checkButton && !GameInfo.clickGameCenter ) {
			switch( act ){
				case "nextlevel":
					if(clickContinue && popPos != null){
						_audio.PlayEffect(18);
						instantiatedPop = Instantiate(pop) as GameObject;
						instantiatedPop.transform.position = popPos.position;
						instantiatedPop.GetComponent<PackedSprite>().PlayAnim("Pop");
						// The placeholder is removed so the button cannot be pressed again; the check
						// above reads it.
						Destroy( popPos.gameObject );
						StartCoroutine( DestroyTiming() );
					}
				break;
				
				case "gamecenter":
					if(GameInfo.gameCenter){
						GameInfo.clickGameCenter = true;
						_audio.MenuClick();
						Instantiate(_centerSelect);
					}
				break;
			}
		}
	}
	
	/// <summary>
	/// Checks once per frame and continues only when instantiatedPop reads as null, which Unity
	/// reports once the object is destroyed.
	/// </summary>
	IEnumerator DestroyTiming() {
		bool temp = true;
		while(temp){
			yield return true;
			if( instantiatedPop == null ) {
				temp = false;
			}
		}
		_game.Ready("next");
		Destroy( this.gameObject );
	}
}
