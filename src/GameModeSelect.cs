/*
 * Drives the mode menu by casting a ray from the main camera through the pointer up to 50 units
 * and matching the hit collider's name. Classic and free set GameInfo.gameMode and save it as
 * "gameMode" in PlayerPrefs before opening the pack menu; back opens menu 0; each choice then
 * destroys this object.
 */
using UnityEngine;

public class GameModeSelect : MonoBehaviour {
	private RaycastHit myhit = new RaycastHit();
	private Ray myray = new Ray();

	private MenuController mc;
	private AudioControl _audio;
	/// <summary>
	/// Cleared on the first press over a button so a press starts only one menu change; a press
	/// over any other collider re-arms it.
	/// </summary>
	private bool checkOne = true;

	void Start () {
		GameObject go = GameObject.Find("_GameEngine");
		mc = go.GetComponent<MenuController>();
		_audio = go.GetComponent<AudioControl>();
	}

 	void Update () {
		// Escape goes back without the raycast or the checkOne guard.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			TouchedButton("back");
		}
		
		myray = Camera.main.ScreenPointToRay(Input.mousePosition);
 		if (Physics.Raycast(myray, out myhit, 50)) {
 			if(Input.GetMouseButtonDown(0) && checkOne) {
 				checkOne = false;
	 			if(myhit.collider.name == "ClassicMode") {
	 				TouchedButton("classic");
	 			} else if(myhit.collider.name == "FreeMode") {
	 				TouchedButton("free");
	 			} else if(myhit.collider.name == "BackBtn") {
	 				TouchedButton("back");
	 			} else {
	 				checkOne = true;
	 			}
	 		}
 		}
	}
	
	void TouchedButton(string str) {
		switch(str) {
			case "classic":
				GameInfo.gameMode = GameInfo.MODE_MAIN;
				PlayerPrefs.SetInt("gameMode", GameInfo.MODE_MAIN);
				_audio.MenuClick();
				mc.ChangeMenu(GameInfo.SELECT_PACK);
				Destroy(gameObject);
				break;
			case "free":
				// Free mode is stored as 1 in both GameInfo and PlayerPrefs.
				GameInfo.gameMode = 1;
				PlayerPrefs.SetInt("gameMode", 1);
				_audio.MenuClick();
				mc.ChangeMenu(GameInfo.SELECT_PACK);
				Destroy(gameObject);
				break;
			case "back":
				_audio.MenuClick();
				mc.ChangeMenu(0);
				Destroy(gameObject);
				break;
		}
	}
}
