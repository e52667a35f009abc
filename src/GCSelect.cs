/*
 * Shows a Game Center menu: Start spawns _blur and records the screen size, and each mouse or
 * touch release is tested in screen fractions against three areas. Cancel clears
 * GameInfo.clickGameCenter and destroys every object tagged "gamecenter"; the other two ask the
 * engine to open view 0 or 1.
 */
using UnityEngine;

public class GCSelect : MonoBehaviour {
	public GameObject _blur;
	public int gubun;
	
	private float _width, _height;

	private GameEngine _game;
	private AudioControl _audio;

	void Start () {
		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
		Instantiate(_blur);
		
		// Read once, so the hit areas follow the size at start.
		_width = Screen.width;
		_height = Screen.height;
	}

 	void Update () {
 		if (Input.GetMouseButtonUp(0)) {
 			// Fractions run from the bottom-left, e.g. a release at (400, 500) on 640x960 gives
 			// (0.625, 0.52), inside the leaderboard area.
 			float xx = Input.mousePosition.x / _width;
 			float yy = Input.mousePosition.y / _height;
 			Debug.Log(xx + " , " + yy);

 			if(xx > 0.73f && xx < 0.86f && yy > 0.65f && yy < 0.74f) { // Cancel
 				TouchedGameCenter(0);
 			} else if(xx > 0.21f && xx < 0.8f && yy > 0.43f && yy < 0.53f) { // leaderboard
 				TouchedGameCenter(1);
 			} else if(xx > 0.21f && xx < 0.8f && yy > 0.32f && yy < 0.42f) { // achievements
 				TouchedGameCenter(2);
 			}
 		}
	}

	void TouchedGameCenter (int idx) {
		switch(idx) {
			case 0 :
				 _audio.MenuClick();
				GameInfo.clickGameCenter = false;
				GameObject[] _gc = GameObject.FindGameObjectsWithTag("gamecenter");
				foreach(GameObject _o in _gc) {
					Destroy(_o);
				}
				break;
			case 1 :
				 _audio.MenuClick();
				_game.GoGameCenter(0);
				break;
			case 2 :
				 _audio.MenuClick();
				_game.GoGameCenter(1);
				break;
		}
	}
}
