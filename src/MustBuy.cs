/*
 * Slides a full-screen GUI texture up into place 60 pixels per frame. Once it is in place, a click
 * inside the screen slides it back down, then restores the main menu and lets it take clicks again
 * before destroying itself. The texture is 640 by 960, or 320 by 480 when GameInfo.oldGeneration
 * is set.
 */
using UnityEngine;
using System.Collections;

public class MustBuy : MonoBehaviour 
{
	int xInset = 640;
	int yInset = 960;
	
	float _width;
	float _height;
	
	int initValue;
	
	bool showUp = true;

	// Use this for initialization
	void Start () 
	{
		_width = Screen.width;
		_height = Screen.height;
		
		if(GameInfo.oldGeneration)
		{
			xInset = 320;
			yInset = 480;
		}
		
		initValue = yInset * -1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(showUp)
		{
			guiTexture.pixelInset = new Rect(0, initValue, xInset, yInset);
			
			// The check runs before the increment, so with yInset 960 the offsets drawn are -960,
			// -900 and so on up to 0, and 0 is the last one drawn.
			if(initValue >= 0)
			{
				showUp = false;
			}
			
			initValue += 60;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			float px = Input.mousePosition.x / _width;
			float py = Input.mousePosition.y / _height;
			
			Debug.Log(px + " , " + py);
			
			if(px > 0 && px < 1 && py > 0 && py < 1)
			{
				TouchedButton();
			}
		}
	}
	
	void TouchedButton()
	{
		StartCoroutine(Disappear());
	}
	
	IEnumerator Disappear()
	{
		MainMenuHandler mmh = GameObject.Find("MainMenu(Clone)").GetComponent<MainMenuHandler>();
		mmh.RestoreState();
		
		bool temp = true;
		int yTemp = yInset * -1;
		
		while(temp)
		{
			initValue -= 60;
			guiTexture.pixelInset = new Rect(0, initValue, xInset, yInset);
			
			if(initValue <= yTemp)
				temp = false;
			
			yield return true;
		}
		
		mmh.MakeCanClick();	
		Destroy(this.gameObject);
	}
}
