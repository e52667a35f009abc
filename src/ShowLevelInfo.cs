/*
 * A single level-select button in a three-by-three grid, placed by its slot index and the current
 * pack. Start works out the level number and label, sets the button's hit rectangle as fractions
 * of the screen, and lights at most one star from saved progress. Update polls for a released left
 * mouse button or touch, and TouchedButton records the chosen level in GameInfo and hands control
 * to the engine. Start must run first, because Update relies on the rectangle, the screen size and
 * the engine references set there.
 */
using UnityEngine;

public class ShowLevelInfo : MonoBehaviour 
{
	/// <summary>
	/// Three star objects for one, two and three stars. Start hides all of them and ShowStar turns
	/// on at most one.
	/// </summary>
	public GameObject[] star;
	/// <summary>
	/// Slot index in the grid, 0 to 8, read left to right and top to bottom. It picks the level
	/// offset, the hit rectangle and the saved-progress entry.
	/// </summary>
	public int intVal=0;

	/// <summary>
	/// Stays at 1 if GameInfo.packNum is outside 1 to 5, because no branch in Start then assigns
	/// it.
	/// </summary>
	int wantToPlayLevel = 1;
	
	float	_width;
	float	_height;
	private GameEngine _game;
	private AudioControl _audio;
	/// <summary>
	/// Hit rectangle as fractions of the screen, measured from the bottom-left because that is
	/// where Input.mousePosition starts.
	/// </summary>
	float _x1,_x2,_y1,_y2;
	
	/// <summary>
	/// Saved entries for the current pack and mode, one string per level slot.
	/// </summary>
	string[] _pack;

	
	void Start () 
	{
		// Every star is hidden first, so a level with no saved record shows no star at all.
		star[0].active = false;
		star[1].active = false;
		star[2].active = false;
		// Each case sets the level to (packNum - 1) * 9 + intVal + 1. For example, pack 3 in slot
		// 4 gives 2 * 9 + 5 = 23.
		switch(intVal)
		{
			case 0:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 1";
					wantToPlayLevel = 1;
				}
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 10";
					wantToPlayLevel = 10;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 19";
					wantToPlayLevel = 19;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 28";
					wantToPlayLevel = 28;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 37";
					wantToPlayLevel = 37;
				}
			
				// The top row spans y 0.73 to 0.9, and the left column spans x 0.05 to 0.3. The
				// other rows and columns below use the same widths with shifted bounds.
				_x1 = 0.05f;
				_x2 = 0.3f;
				_y1 = 0.73f;
				_y2 = 0.9f;
				
				// The argument is intVal + 1, a one-based slot that ShowStar turns back into an
				// array index.
				ShowStar(1);
				
				break;
			
			case 1:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 2";
					wantToPlayLevel = 2;
				}	
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 11";
					wantToPlayLevel = 11;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 20";
					wantToPlayLevel = 20;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 29";
					wantToPlayLevel = 29;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 38";
					wantToPlayLevel = 38;
				}
							
				_x1 = 0.375f;
				_x2 = 0.625f;
				_y1 = 0.73f;
				_y2 = 0.9f;
				
				ShowStar(2);
				
				break;
			
			case 2:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 3";
					wantToPlayLevel = 3;
				}
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 12";
					wantToPlayLevel = 12;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 21";
					wantToPlayLevel = 21;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 30";
					wantToPlayLevel = 30;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 39";
					wantToPlayLevel = 39;
				}				
				
				_x1 = 0.69f;
				_x2 = 0.94f;
				_y1 = 0.73f;
				_y2 = 0.9f;
				
				ShowStar(3);
				
				break;
			
			case 3:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 4";
					wantToPlayLevel = 4;
				}	
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 13";
					wantToPlayLevel = 13;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 22";
					wantToPlayLevel = 22;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 31";
					wantToPlayLevel = 31;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 40";
					wantToPlayLevel = 40;
				}
				
				// The middle row spans y 0.52 to 0.68.
				_x1 = 0.05f;
				_x2 = 0.3f;
				_y1 = 0.52f;
				_y2 = 0.68f;
				
				ShowStar(4);
				
				break;
			
			case 4:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 5";
					wantToPlayLevel = 5;
				}	
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 14";
					wantToPlayLevel = 14;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 23";
					wantToPlayLevel = 23;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 32";
					wantToPlayLevel = 32;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 41";
					wantToPlayLevel = 41;
				}
				
				_x1 = 0.375f;
				_x2 = 0.625f;
				_y1 = 0.52f;
				_y2 = 0.68f;
				
				ShowStar(5);
				
				break;
			
			case 5:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 6";
					wantToPlayLevel = 6;
				}	
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 15";
					wantToPlayLevel = 15;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 24";
					wantToPlayLevel = 24;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 33";
					wantToPlayLevel = 33;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 42";
					wantToPlayLevel = 42;
				}
				
				_x1 = 0.69f;
				_x2 = 0.94f;
				_y1 = 0.52f;
				_y2 = 0.68f;
				
				ShowStar(6);				
				
				break;
			
			case 6:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 7";
					wantToPlayLevel = 7;
				}
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 16";
					wantToPlayLevel = 16;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 25";
					wantToPlayLevel = 25;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 34";
					wantToPlayLevel = 34;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 43";
					wantToPlayLevel = 43;
				}
				
				// The bottom row spans y 0.31 to 0.48.
				_x1 = 0.05f;
				_x2 = 0.3f;
				_y1 = 0.31f;
				_y2 = 0.48f;
				
				ShowStar(7);
				
				break;
			
			case 7:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 8";
					wantToPlayLevel = 8;
				}
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 17";
					wantToPlayLevel = 17;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 26";
					wantToPlayLevel = 26;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 35";
					wantToPlayLevel = 35;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 44";
					wantToPlayLevel = 44;
				}
				
				_x1 = 0.375f;
				_x2 = 0.625f;
				_y1 = 0.31f;
				_y2 = 0.48f;
				
				ShowStar(8);
				
				break;
			
			case 8:
				if(GameInfo.packNum == 1)
				{
					GetComponent<TextMesh>().text = "level 9";
					wantToPlayLevel = 9;
				}
				else if(GameInfo.packNum == 2)
				{
					GetComponent<TextMesh>().text = "level 18";
					wantToPlayLevel = 18;
				}
				else if(GameInfo.packNum == 3)
				{
					GetComponent<TextMesh>().text = "level 27";
					wantToPlayLevel = 27;
				}
				else if(GameInfo.packNum == 4)
				{
					GetComponent<TextMesh>().text = "level 36";
					wantToPlayLevel = 36;
				}
				else if(GameInfo.packNum == 5)
				{
					GetComponent<TextMesh>().text = "level 45";
					wantToPlayLevel = 45;
				}
				
				_x1 = 0.69f;
				_x2 = 0.94f;
				_y1 = 0.31f;
				_y2 = 0.48f;
				
				ShowStar(9);
				
				break;
		}

		// Screen size is stored once here, and Update divides the pointer position by these
		// values.
		_width = Screen.width;
		_height = Screen.height;
		// A scene object named "_GameEngine" must carry both the GameEngine and AudioControl
		// components used by TouchedButton.
		GameObject go = GameObject.Find("_GameEngine");
		_game = go.GetComponent<GameEngine>();
		_audio = go.GetComponent<AudioControl>();
}
	
	
	void Update () 
	{
		// Fires only on the frame the button is released. Every button instance runs this test,
		// and because the rectangles do not overlap, at most one responds.
		if(Input.GetMouseButtonUp (0))
		{
			// Converts pixels to fractions. On an 800-pixel-wide screen, x = 400 gives 0.5, which
			// falls inside the middle column (0.375 to 0.625).
			float x = Input.mousePosition.x / _width;
			float y = Input.mousePosition.y / _height;
			
			// The comparisons are strict, so a press exactly on an edge does not count.
			if(x > _x1 && x < _x2 && y > _y1 && y < _y2)
			{
				TouchedButton();
			}
		}
		
	}
	
	void TouchedButton()
	{
		// Main mode writes playLevel and any other mode writes playLevelFree, so the two modes
		// keep separate selections.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			GameInfo.playLevel = wantToPlayLevel;
		}
		else
		{
			GameInfo.playLevelFree = wantToPlayLevel;
		}

		_audio.PlayEffect(5);

		// The engine is told to proceed before the selection objects are removed below.
		_game.Ready(string.Empty);

		// Removes every object tagged selectLevel, which clears the whole grid, including this
		// button if it carries that tag.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("selectLevel");
		
		foreach(GameObject go in gos)
		{
			Destroy(go);
		}		
		
	}
	
	void ShowStar(int idx)
	{
		
		// Chooses the saved key from the pack number and the mode. Main mode uses "PackInfoN" and
		// other modes use "FreePackInfoN", with entries separated by '|'.
		if(GameInfo.packNum == 1)
		{
	
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo1",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo1",'|');
			}
			
		}
		else if(GameInfo.packNum == 2)
		{
					
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo2",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo2",'|');
			}
			
		}	
		else if(GameInfo.packNum == 3)
		{
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo3",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo3",'|');
			}
			
		}	
		else if(GameInfo.packNum == 4)
		{
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo4",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo4",'|');
			}
			
		}	
		else if(GameInfo.packNum == 5)
		{
			
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo5",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo5",'|');
			}
			
		}	
		
		// Stars are skipped when nothing is saved for the pack or when GameInfo.test is set.
		if(_pack.Length != 0 && GameInfo.test == false)
		{
			// idx is one-based, so slot 1 reads element 0. "/"[0] is simply the '/' character.
			string[] time = _pack[idx-1].Split ("/"[0]);
			// Only entries with exactly four '/'-separated fields are read. The third field is the
			// star count.
			if(time.Length == 4)
			{
				// For example, "a/b/2/c" has 2 in its third field and lights star[1]. Counts other
				// than 1, 2 or 3 leave every star hidden.
				if(int.Parse(time[2]) == 1)
				{
					star[0].active = true;
				}
				else if(int.Parse(time[2]) == 2)
				{
					star[1].active = true;
				}
				else if(int.Parse(time[2]) == 3)
				{
					star[2].active = true;
				}
				
			}
		}
		
	}
}
