/*
 * Runs a help screen with three pages, help1 to help3, of which one is active at a time, starting
 * with the first. Start calls a static method on an Android Java class to turn off an ad view and
 * loads saved data through PlayerPrefsX.GetGameData. Releases are tested in screen fractions: the
 * top strip holds three tabs, and a bottom-left area, like Escape, cleans the game, opens menu 0
 * and destroys this object.
 */
using UnityEngine;

public class HelpControl : MonoBehaviour {
	private float _width, _height;
	
	private GameEngine _game;
	private AudioControl _audio;
	private MenuController mc;

	private GameObject instantiatedPop;
	
	public GameObject help1, help2, help3;
	
	AndroidJavaClass TapJoy;
	
	void Start () {
		//to Disable the Tapjoy Float Button
		TapJoy = new AndroidJavaClass("com.solremex.cn.TapJoyPluginActivity");
		TapJoy.CallStatic("SetAdViewEnable",false);
		
		help1.active = true;
		help2.active = false;
		help3.active = false;

		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
		mc = go.GetComponent<MenuController>();

		PlayerPrefsX.GetGameData ();
		
		// Read once, so the tab and back areas follow the size at start.
		_width = Screen.width;
		_height = Screen.height;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			TouchedButtonMain();
		}
		if (Input.GetMouseButtonUp(0)) {
 			float xx = Input.mousePosition.x / _width;
 			float yy = Input.mousePosition.y / _height;

 			if(xx > 0.04f && xx < 0.2f && yy > 0.024f && yy < 0.12f) { // back
 				TouchedButtonMain();
 			} else if(xx > 0f && xx < 0.32f && yy > 0.93f && yy < 1.0f) { // information
 				_audio.MenuClick();
 				help1.active = true;
 				help2.active = false;
 				help3.active = false;
 			} else if(xx > 0.34f && xx < 0.65f && yy > 0.93f && yy < 1.0f) { // Control
 				_audio.MenuClick();
 				help1.active = false;
 				help2.active = true;
 				help3.active = false;
 			} else if(xx > 0.67f && xx < 1f && yy > 0.93f && yy < 1.0f) { // Credit
 				_audio.MenuClick();
 				help1.active = false;
 				help2.active = false;
 				help3.active = true;
 			}
 		}
	}
	
	/// <summary>
	/// Shared by Escape and the back area so both leave the screen the same way.
	/// </summary>
	void TouchedButtonMain () {
		_audio.MenuClick();
		_game.CleanGame(string.Empty);
		mc.ChangeMenu(0);
		Destroy(gameObject);
	}
}
