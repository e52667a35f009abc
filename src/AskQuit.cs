/*
 * Shows a quit confirmation. Escape (when GameInfo.quitEscape is not set) or a tap in the left
 * region tells the pause overlay to accept presses again and closes this dialog. A tap in the
 * right region quits the application.
 */
using UnityEngine;

public class AskQuit : MonoBehaviour {
	
	PauseController pc;
	PlayOneShotSound pos;
	
	// Use this for initialization
	void Start () {
		GameInfo.forBuyBtn = false;
		GameInfo.checkButton = false;
		GameObject go = GameObject.Find("_GameEngine");
		pc = go.GetComponent<PauseController>();
		pos = go.GetComponent<PlayOneShotSound>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && !GameInfo.quitEscape)
		        TouchedButton(0);

	    if (Input.GetMouseButtonUp(0))
	    {
	        float vx = Input.mousePosition.x / Screen.width;
	        float vy = Input.mousePosition.y / Screen.height;
	        // Taps are compared as fractions of the screen size, so a tap at 40% of the width and
	        // 25% of the height selects index 0.
	        if (vx > 0.32 && vx < 0.49 && vy > 0.185 && vy < 0.38)
	            TouchedButton(0);
	        else if (vx > 0.5 && vx < 0.685 && vy > 0.185 && vy < 0.38)
	            TouchedButton(1);
	    }
	}
	
	void TouchedButton(int idx)
	{
		pos.PlaySound(0);
		
		if(idx == 0)
		{
			pc.Waiting();
			GameInfo.readyPause = false;
			Destroy(this.gameObject);
		}
		else if(idx == 1)
		{
			Application.Quit();
		}
	}
}
