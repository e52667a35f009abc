/*
 * Runs a help overlay. A tap in a small lower-left area toggles a check-mark instance. A tap in
 * the bottom strip on the right half dismisses the overlay, saving showHelp as 1 when the check is
 * set, then destroys this object.
 */
using UnityEngine;

public class ShowHelpControl : MonoBehaviour {
	public GameObject _check;
	GameObject instantiatedCheck;
	AudioControl _audio;
	bool clickCheck;
	bool checkOne = true;
	float _width;
	float _height;
	void Start ()
	{
		// Stays true until dismissal clears it.
		GameInfo.showHelpBtn = true;
		_audio = GameObject.Find("_GameEngine").GetComponent<AudioControl>();
		_width = Screen.width;
		_height = Screen.height;
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonUp(0))
		{	
			float x = Input.mousePosition.x / _width;
			float y = Input.mousePosition.y / _height;

			if(x>0.02 && x<0.1 && y>0.03 && y<0.1)
			{
				TouchedButton(0);
			}
			else if(x>0.52 && x<1.0f && y>0.0f && y<0.06)
			{
				TouchedButton(1);
			}
		}
	}
	
	void TouchedButton(int idx)
	{
		if(idx == 0)
		{
			if(!clickCheck)
			{
				clickCheck = true;
				instantiatedCheck = Instantiate(_check) as GameObject;
				if(GameInfo.isiPad)
					instantiatedCheck.transform.position += new Vector3(0.05f, 0,0);
			}
			else 
			{
				if(instantiatedCheck != null)
				{
					clickCheck = false;
					Destroy(instantiatedCheck);
				}				
			}
		}
		else if(idx == 1)
		{
			// checkOne makes dismissal run only once, even if another release arrives before
			// Destroy takes effect.
			if(checkOne)
			{
				checkOne = false;
				GameInfo.showHelpBtn = false;
				if(clickCheck)
				{					
		        	PlayerPrefs.SetInt("showHelp", 1);
					if(instantiatedCheck != null)
					{
						Destroy(instantiatedCheck);
					}	
				}
				Destroy(this.gameObject);
			}
		}
	}
	
}
