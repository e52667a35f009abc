/*
 * Builds the level-select grid for one pack of nine levels and handles leaving it. Awake fills
 * eight fixed 3 by 3 layouts of world positions. Start copies the layout for the current screen
 * type into pos, unpauses the game, works out from saved progress how many of the pack's levels
 * are open, and instantiates an open prefab or the lock prefab at each of the nine slots. Update
 * then watches for Escape or a tap in the lower-left corner, and TouchedButton returns to the pack
 * menu and destroys every object tagged selectLevel.
 */
using UnityEngine;

public class SelectLevelControl : MonoBehaviour {
	/// <summary>
	/// Per-slot prefabs for open levels; needs at least nine entries, since all nine are indexed
	/// when every level is open.
	/// </summary>
	public GameObject[] _open;
	public GameObject _lock;
	float _width;
	float _height;
	MenuController mc;
	AudioControl _audio;
	GameObject openObj;
	GameObject lockObj;
	/// <summary>
	/// One layout per screen type, each 3 by 3 in reading order: indices 0 to 2 at z -0.25, 3 to 5
	/// at z -6.6 and 6 to 8 at z -12.95, with columns at negative x, 0 and positive x, all at y 1.
	/// </summary>
	Vector3[] type0 = new Vector3[9];
	Vector3[] type1 = new Vector3[9];
	Vector3[] type2 = new Vector3[9];
	Vector3[] type3 = new Vector3[9];
	
	Vector3[] type4 = new Vector3[9];
	Vector3[] type5 = new Vector3[9];
	Vector3[] type6 = new Vector3[9];
	Vector3[] type7 = new Vector3[9];
	float imgSize = 166.0f;
	float[] xVal = {31.0f, 237.0f, 443.0f};
	float[] yVal = {700.0f, 500.0f, 300.0f};
	float[] _x = {-6.6f, 0.0f, 6.6f};
	float[] _y = {-0.25f, -6.6f, -12.95f};
	
	/// <summary>
	/// The layout chosen in Start; it stays all zero if the screen type matches no case.
	/// </summary>
	Vector3[] pos = new Vector3[9];
	void Awake()
	{
		// Only the column spread differs between layouts: 6.0 for type0, 6.6 for type1 and 5.7 for
		// the rest.
		type0[0].Set(-6.0f, 1.0f, -0.25f);
		type0[1].Set(0.0f, 1.0f, -0.25f);
		type0[2].Set(6.0f, 1.0f, -0.25f);
		type0[3].Set(-6.0f, 1.0f, -6.6f);
		type0[4].Set(0.0f, 1.0f, -6.6f);
		type0[5].Set(6.0f, 1.0f, -6.6f);
		type0[6].Set(-6.0f, 1.0f, -12.95f);
		type0[7].Set(0.0f, 1.0f, -12.95f);
		type0[8].Set(6.0f, 1.0f, -12.95f);
		
		type1[0].Set(-6.6f, 1.0f, -0.25f);
		type1[1].Set(0.0f, 1.0f, -0.25f);
		type1[2].Set(6.6f, 1.0f, -0.25f);
		type1[3].Set(-6.6f, 1.0f, -6.6f);
		type1[4].Set(0.0f, 1.0f, -6.6f);
		type1[5].Set(6.6f, 1.0f, -6.6f);
		type1[6].Set(-6.6f, 1.0f, -12.95f);
		type1[7].Set(0.0f, 1.0f, -12.95f);
		type1[8].Set(6.6f, 1.0f, -12.95f);
		
		type2[0].Set(-5.7f, 1.0f, -0.25f);
		type2[1].Set(0.0f, 1.0f, -0.25f);
		type2[2].Set(5.7f, 1.0f, -0.25f);
		type2[3].Set(-5.7f, 1.0f, -6.6f);
		type2[4].Set(0.0f, 1.0f, -6.6f);
		type2[5].Set(5.7f, 1.0f, -6.6f);
		type2[6].Set(-5.7f, 1.0f, -12.95f);
		type2[7].Set(0.0f, 1.0f, -12.95f);
		type2[8].Set(5.7f, 1.0f, -12.95f);
		
		type3[0].Set(-5.7f, 1.0f, -0.25f);
		type3[1].Set(0.0f, 1.0f, -0.25f);
		type3[2].Set(5.7f, 1.0f, -0.25f);
		type3[3].Set(-5.7f, 1.0f, -6.6f);
		type3[4].Set(0.0f, 1.0f, -6.6f);
		type3[5].Set(5.7f, 1.0f, -6.6f);
		type3[6].Set(-5.7f, 1.0f, -12.95f);
		type3[7].Set(0.0f, 1.0f, -12.95f);
		type3[8].Set(5.7f, 1.0f, -12.95f);
		
		type4[0].Set(-5.7f, 1.0f, -0.25f);
		type4[1].Set(0.0f, 1.0f, -0.25f);
		type4[2].Set(5.7f, 1.0f, -0.25f);
		type4[3].Set(-5.7f, 1.0f, -6.6f);
		type4[4].Set(0.0f, 1.0f, -6.6f);
		type4[5].Set(5.7f, 1.0f, -6.6f);
		type4[6].Set(-5.7f, 1.0f, -12.95f);
		type4[7].Set(0.0f, 1.0f, -12.95f);
		type4[8].Set(5.7f, 1.0f, -12.95f);
		
		type5[0].Set(-5.7f, 1.0f, -0.25f);
		type5[1].Set(0.0f, 1.0f, -0.25f);
		type5[2].Set(5.7f, 1.0f, -0.25f);
		type5[3].Set(-5.7f, 1.0f, -6.6f);
		type5[4].Set(0.0f, 1.0f, -6.6f);
		type5[5].Set(5.7f, 1.0f, -6.6f);
		type5[6].Set(-5.7f, 1.0f, -12.95f);
		type5[7].Set(0.0f, 1.0f, -12.95f);
		type5[8].Set(5.7f, 1.0f, -12.95f);
		
		type6[0].Set(-5.7f, 1.0f, -0.25f);
		type6[1].Set(0.0f, 1.0f, -0.25f);
		type6[2].Set(5.7f, 1.0f, -0.25f);
		type6[3].Set(-5.7f, 1.0f, -6.6f);
		type6[4].Set(0.0f, 1.0f, -6.6f);
		type6[5].Set(5.7f, 1.0f, -6.6f);
		type6[6].Set(-5.7f, 1.0f, -12.95f);
		type6[7].Set(0.0f, 1.0f, -12.95f);
		type6[8].Set(5.7f, 1.0f, -12.95f);
		
		type7[0].Set(-5.7f, 1.0f, -0.25f);
		type7[1].Set(0.0f, 1.0f, -0.25f);
		type7[2].Set(5.7f, 1.0f, -0.25f);
		type7[3].Set(-5.7f, 1.0f, -6.6f);
		type7[4].Set(0.0f, 1.0f, -6.6f);
		type7[5].Set(5.7f, 1.0f, -6.6f);
		type7[6].Set(-5.7f, 1.0f, -12.95f);
		type7[7].Set(0.0f, 1.0f, -12.95f);
		type7[8].Set(5.7f, 1.0f, -12.95f);
		
	}
	
	void Start () 
	{
		// Must run before the prefabs are placed below, since they read pos.
		switch(GameInfo.screenType)
		{
		case GameInfo.UIPad:
			for(int i=0;i<9;i++)
			{
				pos[i] = type0[i];
			}
			break;
			
		case GameInfo.UIIPad:
			for(int i=0;i<9;i++)
			{
				pos[i] = type1[i];
			}
			break;
			
		case GameInfo.UIIPhone5:
			for(int i=0;i<9;i++)
			{
				pos[i] = type2[i];
			}
			break;
			
		case GameInfo.UIIPhone4:
			for(int i=0;i<9;i++)
			{
				pos[i] = type3[i];
			}
			break;
			
		case GameInfo.ADPad:
			for(int i=0;i<9;i++)
			{
				pos[i] = type4[i];
			}
			break;

		case GameInfo.ADIPad:
			for(int i=0;i<9;i++)
			{
				pos[i] = type5[i];
			}
			break;
	
		case GameInfo.ADIPhone5:
			for(int i=0;i<9;i++)
			{
				pos[i] = type6[i];
			}
			break;
	
		case GameInfo.ADIPhone4:
			for(int i=0;i<9;i++)
			{
				pos[i] = type7[i];
			}
			break;
		}
		// Clears any pause left over from a level, so audio and time run normally on this menu.
		GameInfo.isPause=false; 
    	AudioListener.pause = false; 
	 	Time.timeScale=1.0f; 

		// Encodes how the nine slots are shown: 0 opens all nine, 1 to 8 opens that many starting
		// from slot 0 with the rest locked, and 10 locks all nine. A packNum outside 1 to 5 leaves
		// it at 0.
		int lastUnLockLevel = 0;
		// Main mode reads maxLevel, and the other mode reads maxLevelFree under identical rules.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			if(GameInfo.packNum == 1)
			{
				// Pack 1 has no lower range to lock, so maxLevel 9 gives 9 % 9 = 0 and opens every
				// slot.
				if(GameInfo.maxLevel > 9)
				{
					lastUnLockLevel = 0;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevel % 9;
				}
			}
			else if(GameInfo.packNum == 2)
			{
				// Pack n covers levels 9(n-1)+1 to 9n. Above that range every slot opens; at or
				// below the previous pack's end all slots lock; otherwise the remainder mod 9
				// gives the open count. For pack 2, maxLevel 12 gives 12 % 9 = 3 and opens three
				// slots, maxLevel 18 gives 0 and opens all nine, and maxLevel 9 locks all nine.
				if(GameInfo.maxLevel > 18)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevel <= 9)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevel % 9;
				}
			}
			else if(GameInfo.packNum == 3)
			{
				if(GameInfo.maxLevel > 27)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevel <= 18)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevel % 9;
				}
			}
			else if(GameInfo.packNum == 4)
			{
				if(GameInfo.maxLevel > 36)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevel <= 27)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevel % 9;
				}
			}
			else if(GameInfo.packNum == 5)
			{
				if(GameInfo.maxLevel > 45)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevel <= 36)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevel % 9;
				}
			}
		}
		else
		{
			if(GameInfo.packNum == 1)
			{
				if(GameInfo.maxLevelFree > 9)
				{
					lastUnLockLevel = 0;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevelFree % 9;
				}
			}
			else if(GameInfo.packNum == 2)
			{
				if(GameInfo.maxLevelFree > 18)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevelFree <= 9)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevelFree % 9;
				}
			}
			else if(GameInfo.packNum == 3)
			{
				if(GameInfo.maxLevelFree > 27)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevelFree <= 18)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevelFree % 9;
				}
			}
			else if(GameInfo.packNum == 4)
			{
				if(GameInfo.maxLevelFree > 36)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevelFree <= 27)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevelFree % 9;
				}
			}
			else if(GameInfo.packNum == 5)
			{
				if(GameInfo.maxLevelFree > 45)
				{
					lastUnLockLevel = 0;
				}
				else if(GameInfo.maxLevelFree <= 36)
				{
					lastUnLockLevel = 10;
				}
				else
				{
					lastUnLockLevel = GameInfo.maxLevelFree % 9;
				}
			}
		}

		if(GameInfo.oldGeneration == true)
		{
			imgSize = 83.0f;
			xVal[0] = 15.5f;
			xVal[1] = 118.5f;
			xVal[2] = 221.5f;
			yVal[0] = 350.0f;
			yVal[1] = 250.0f;
			yVal[2] = 150.0f;
		}
		
		// The test flag overrides progress and opens every slot.
		if(GameInfo.test == true)
		{
			lastUnLockLevel = 0;
		}
		
		// openObj and lockObj only ever hold the latest instance created.
		switch (lastUnLockLevel)
		{
		case 0:	
			for(int i=0;i<9;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			break;
		// Open slots fill from slot 0, so case n opens _open[0] to _open[n-1] and locks slots n to
		// 8.
		case 1:		
			openObj = Instantiate(_open[0]) as GameObject;
			openObj.transform.position = pos[0];
			
			for(int i=1;i<9;i++)
			{
				lockObj = Instantiate(_lock)as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 2:		
			for(int i=0;i<2;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=2;i<9;i++)
			{
				lockObj = Instantiate(_lock)as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 3:
			for(int i=0;i<3;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=3;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 4:
			for(int i=0;i<4;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=4;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 5:
			for(int i=0;i<5;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=5;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 6:
			for(int i=0;i<6;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=6;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 7:
			for(int i=0;i<7;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			for(int i=7;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
			break;
		case 8:
			for(int i=0;i<8;i++)
			{
				openObj = Instantiate(_open[i]) as GameObject;
				openObj.transform.position = pos[i];
			}
			lockObj = Instantiate(_lock) as GameObject;
			lockObj.transform.position = pos[8];
			break;
		// Every slot shows the lock prefab; no open prefab is created.
		case 10:		
			for(int i=0;i<9;i++)
			{
				lockObj = Instantiate(_lock) as GameObject;
				lockObj.transform.position = pos[i];
			}
				break;

		}
		// Cached for the hit test in Update; Start runs before the first Update, so these are set
		// before any division.
		_width = Screen.width;
		_height = Screen.height;
		
		// Requires an object named _GameEngine carrying both MenuController and AudioControl; Find
		// returns null otherwise, and GetComponent then throws.
		GameObject go = GameObject.Find("_GameEngine");
		mc = go.GetComponent<MenuController>();
		_audio = go.GetComponent<AudioControl>();
		
	}	
	
	void Update ()
	{
		// Escape and the corner tap share the same action.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			TouchedButton();
	    }

		if (Input.GetMouseButtonUp(0))
		{	
			// Positions are normalised to 0 to 1 with the origin at the bottom left. On a 640 by
			// 960 screen, a release at (50, 50) gives 0.078 and 0.052, which falls inside the 0.02
			// to 0.18 by 0.02 to 0.1 area.
			float x = Input.mousePosition.x / _width;
			float y = Input.mousePosition.y / _height;
			if(x>0.02f && x<0.18f && y>0.02f && y<0.1f)
			{
				TouchedButton();
			}
		}
	
	}
	
	
	/// <summary>
	/// Plays the click, asks MenuController to show the pack-select menu, then destroys every
	/// object tagged selectLevel.
	/// </summary>
	void TouchedButton()
	{
		_audio.MenuClick();
		mc.ChangeMenu(GameInfo.SELECT_PACK);
		GameObject[] obj = GameObject.FindGameObjectsWithTag("selectLevel");
		for(int i=0;i<obj.Length;i++)
			Destroy(obj[i]);
	}
}
