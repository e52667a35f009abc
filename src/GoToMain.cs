/*
 * Gives the tutorial, battle and credit screens, chosen by gubun, a back control that returns to
 * menu 0. A release inside that screen's area plays a sound and a pop animation at this object's
 * position; a coroutine waits until the pop object is gone, then cleans the game, opens menu 0 and
 * destroys this object for the tutorial or its parent otherwise.
 */
using UnityEngine;
using System.Collections;

public class GoToMain : MonoBehaviour {
	public int gubun;
	public GameObject pop;
	GameObject instantiatedPop;

	private MenuController mc;
	private GameEngine _game;
	private AudioControl _audio;
	private bool justOne = true;
	/// <summary>
	/// Reference size that turns pointer pixels into fractions; set to 320x480 when
	/// GameInfo.oldGeneration is true.
	/// </summary>
	private int xVal = 640, yVal = 960;
	
	void Start () {
		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
		mc = go.GetComponent<MenuController>();
		
		if(GameInfo.oldGeneration) {
			xVal = 320; yVal = 480;
		}
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			// E.g. a release at (560, 40) with 640x960 gives (0.875, 0.042), inside the tutorial
			// and credit back area.
			float xx = Input.mousePosition.x / xVal;
			float yy = Input.mousePosition.y / yVal;
			
			if(gubun == 0) {
				if(xx > 0.67 && xx < 0.96 && yy > 0f && yy < 0.08) { // back - tutorial
					BackToMain(0);
				}
			} else if(gubun == 1) { // battle
				if(xx > 0f && xx < 0.27 && yy > 0f && yy < 0.17) { // back - battle
					BackToMain(1);
				}
			} else if(gubun == 2) {
				if(xx > 0.67 && xx < 0.96 && yy > 0f && yy < 0.08) { // back - credit
					BackToMain(2);
				}
			}
		}
	}
	
	void BackToMain (int idx) {
		// Ignored while GameInfo.checkButton is false or Game Center is open; justOne lets only
		// the first accepted press through.
		if(justOne && GameInfo.checkButton && !GameInfo.clickGameCenter) {
			justOne = false;
			_audio.PlayEffect(18);
			instantiatedPop = Instantiate(pop) as GameObject;
			instantiatedPop.transform.position = transform.position;
			instantiatedPop.GetComponent<PackedSprite>().PlayAnim("Pop");
			
			StartCoroutine(DestroyTiming(idx));
		}
	}

 	IEnumerator DestroyTiming (int idx) {
 		bool temp = true;
 		// Polls once a frame, so the menu change waits for the pop object to be destroyed.
 		while(temp) {
 			yield return true;
 			if(instantiatedPop == null) {
 				temp = false;
 			}
 		}
 		
		_game.CleanGame(string.Empty);
		mc.ChangeMenu(0);
		if(idx == 0) {
			Destroy(gameObject);
		} else {
			Destroy (gameObject.transform.parent.gameObject);
		}
	}
}
