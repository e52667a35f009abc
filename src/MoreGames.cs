/*
 * Shows a link panel that plays a click sound on each choice. A hit on the "Back" collider closes
 * the panel, and the other listed collider names open an external page or store listing. Clicks
 * are found by a raycast of up to 50 units from the main camera through the mouse position. Start
 * clears GameInfo.forBuyBtn and sets sleepMenuPoly, and Disappear reverses both.
 */
using UnityEngine;
using System.Collections;

public class MoreGames : MonoBehaviour
{
	AudioControl _audio;
	bool checkOne = true;
	RaycastHit myhit = new RaycastHit();
	Ray myray = new Ray();

	// Use this for initialization
	void Start () 
	{
		GameInfo.forBuyBtn = false;
		GameInfo.sleepMenuPoly = true;
		_audio = GameObject.Find("_GameEngine").GetComponent<AudioControl>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			TouchedButton(0);
		
		myray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// The raycast is tested before the button state, so a click only counts in the frame the
		// press begins over one of the colliders.
		if(Physics.Raycast(myray, out myhit, 50) && Input.GetMouseButtonDown(0) && checkOne)
		{
			print(myhit.collider.name);
			if(myhit.collider.name == "Back")
				TouchedButton(0);
			else if(myhit.collider.name == "Click")
				TouchedButton(1);
			else if(myhit.collider.name == "EggFarm")
				TouchedButton(2);
			else if(myhit.collider.name == "HopRace")
				TouchedButton(3);
			else if(myhit.collider.name == "TapCoon")
				TouchedButton(4);
			else if(myhit.collider.name == "HungrySeal")
				TouchedButton(5);
			else
				checkOne = true;
		}
	}
	
	void TouchedButton(int idx)
	{
		_audio.MenuClick();
		
		switch(idx)
		{
			case 0 : StartCoroutine(Disappear());
				break;
			case 1 :
			    Application.OpenURL("http://www.lanbetoware.example/");
                break;
			case 2 :
			    Application.OpenURL("market://details?id=com.lanbeto.eggfarm");
                break;
			case 3 :
			    Application.OpenURL("market://details?id=com.lanbeto.hoprace");
                break;
			case 4 :
			    Application.OpenURL("market://details?id=com.lanbeto.tapcoon");
                break;
			case 5 :
			    Application.OpenURL("market://details?id=com.lanbeto.hungryseal");
                break;
		}
	}
	
	/// <summary>
	/// Waits one frame, then restores the main menu handler and lets it take clicks again. It
	/// resets the flags changed in Start, sets forMainBtn, and destroys this panel.
	/// </summary>
	IEnumerator Disappear()
	{
		yield return true;

		MainMenuHandler mmh = GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuHandler>();
		mmh.RestoreState();
		mmh.MakeCanClick();
		
		GameInfo.forBuyBtn = true;
		GameInfo.sleepMenuPoly = false;
		GameInfo.forMainBtn = true;
		
		Destroy(this.gameObject);
	}
}
