/*
 * Runs one play session of a block-breaking game: it classifies the screen and loads saved
 * progress at startup, builds a level, spawns balls, counts lost balls and lives, and records
 * results when a level is cleared. Nearly all state lives in static GameInfo fields, which come in
 * two sets (plain names for the main mode, *Free names for the other), and almost every method
 * branches on GameInfo.gameMode to choose one. The state changes show the order of calls: Ready
 * builds a level and sets state ready, GenerateBall sets state play, and then DieBall, DieRolly,
 * DieLevel or NextLevel end the attempt. NextLevel merges the result into per-pack record strings
 * in PlayerPrefs and, once the player is signed in, reports scores and achievement percentages to
 * Game Center. Update runs down the timed item effects that EatItem starts.
 */
using UnityEngine;
using System.Collections;

public class GameEngine : MonoBehaviour
{
	public GameObject rope;
	GameObject instantiatedRope;
	/// <summary>
	/// RopeControl on the rope's first child. It is fetched again each time a new rope is
	/// instantiated, because every rope instance carries its own component, and GenerateBall sets
	/// canMove on whichever one rc last pointed to.
	/// </summary>
	RopeControl rc;
	
	public GameObject ballPrefab;
	GameObject instantiatedBall;
	
	public GameObject tapToPlay;
	/// <summary>
	/// The score and level TextMeshes are read from the GameUIController in every Ready call. They
	/// stay null until the first Ready, so AddStarScore needs Ready to have run first.
	/// </summary>
	TextMesh score;
	GUIText life;
	TextMesh levelInfo;

	public GameObject gameUI;
	/// <summary>
	/// Each instantiated* field holds the most recent copy of its prefab. CleanGame, the game-over
	/// branches and NextLevelTiming destroy objects through these references.
	/// </summary>
	GameObject instantiatedGameUI;
	GameUIController guc;
	
	public GameObject gameOver;
	GameObject instantiatedGameOver;
	
	public GameObject levelCompleted;
	GameObject instantiatedCompleted;
	
	public GameObject basicLevel;
	GameObject instantiatedBasicLevel;
	
	public GameObject ballProtect;
	GameObject instantiatedBallProtect;
	
	public GameObject randomItem;
	GameObject instantiatedRandomItem;
	
	public GameObject spark;
	GameObject instantiatedSpark;
	
	public GameObject blockExplode;
	GameObject instantiatedBlockExplode;
	
	public GameObject pauseBack;
	GameObject instantiatedBack;
	
	public GameObject showHelp;
	GameObject instantiatedShowHelp;
	
	public GameObject backGround;
	
	/// <summary>
	/// block and level are both indexed by level number minus one, so level 10 uses block[9] and
	/// level[9]. block.Length also caps playLevel and maxLevel in NextLevel, so the level array
	/// needs at least as many entries as block.
	/// </summary>
	public GameObject[] block;
	GameObject instantiatedBlock;
	public GameObject[] level;
	GameObject instantiatedLevel;
	
	/// <summary>
	/// The order of items must match the index table in GenerateItem, from 0 for "BigBall" to 10
	/// for "Faster", so at least eleven prefabs are needed.
	/// </summary>
	public GameObject[] items;
	
	/// <summary>
	/// GenerateGarbage reads garbages by fixed indices 0 to 7 and picks from garbageSmall at
	/// random.
	/// </summary>
	public GameObject[] garbages;
	public GameObject[] garbageSmall;
	
	public int canPlayLevel = 9;	// 오픈할 레벨까지 설정
	
	/// <summary>
	/// Each timed effect is a flag and a seconds counter. EatItem sets the flag and zeroes the
	/// counter, Update adds Time.deltaTime every frame, and the effect ends once the counter passes
	/// 7 seconds.
	/// </summary>
	bool lineProtect = false;
	float lineProtectTime = 0;
	/// <summary>
	/// Only the protect line reads its limit from this field. The big, fast and slow effects
	/// compare against a literal 7 in Update, so changing this value affects the protect line
	/// alone.
	/// </summary>
	float lineProtectTimeValue = 7;
	
	bool isBig = false;
	float bigTime = 0;
	
	bool isFast = false;
	float fastTime = 0;
	
	bool isSlow = false;
	float slowTime = 0;
	
	string previousStr;
	
	public bool isiPad;
	
	public bool isTest;
	public bool isOld;
	
	/// <summary>
	/// Ready, GenerateBall and the "new", "tryagain" and "continue" paths copy this value into the
	/// current mode's life. Start's new-game branch writes a literal 3 into lifeInfo instead.
	/// </summary>
	public int initLife = 2;	// 기본 목숨

	MenuController mc;
	AudioControl _audio;
	LevelControl _level;
	
	
	bool trackLevel = true;
	
	public bool youBuy;
	/// <summary>
	/// This toggle decides the mode only for a moment in Awake. The PlayerPrefs check right after
	/// it replaces the value in both of its branches.
	/// </summary>
	public bool gameMode;

	
	public bool skipNews;
	
	/// <summary>
	/// Handle to an Android Java class, created in Start. Ready calls SetAdViewEnable with false,
	/// and game over and NextLevelTiming call it with true, so the handle must exist before any of
	/// these run.
	/// </summary>
	AndroidJavaClass TapJoy;
	
	/// <summary>
	/// Holds the record entries of the pack that NextLevel is updating. Start declares locals with
	/// the same name, so it does not touch this field.
	/// </summary>
	string[] _pack;

	void Awake()
	{
		// Maps exact pixel sizes to GameInfo.screenType codes 0 to 7. A size not listed leaves
		// screenType at its previous value, and the print shows the value that was used.
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		
		// A width of 799 is treated as 800, so 799×1280 becomes type 5 and 799×1232 becomes type
		// 6.
		if(screenWidth == 799)
			screenWidth = 800;
		
		
		if(screenWidth == 480 && screenHeight == 800)		// HVGA
		{
			GameInfo.screenType = 0;
		}
		else if(screenWidth == 320 && screenHeight == 480)		// iPhone 3G
		{
			GameInfo.screenType = 1;
			// Only the 320×480 size also marks the device as old generation. The isOld toggle
			// below can set the same flag.
			GameInfo.oldGeneration = true;
		}
		else if(screenWidth == 480 && screenHeight == 854)		// WVGA
		{
			GameInfo.screenType = 2;
		}
		else if(screenWidth == 600 && screenHeight == 1024)	// WSVGA 1024
		{
			GameInfo.screenType = 3;
		}
		else if(screenWidth == 720 && screenHeight == 1280)	// HD
		{
			GameInfo.screenType = 4;
		}
		else if(screenWidth == 800 && screenHeight == 1280)	// WXGA
		{
			GameInfo.screenType = 5;
		}
		else if(screenWidth == 800 && screenHeight == 1232)		// SRCAND NEXUS 7
		{
			GameInfo.screenType = 6;
		}
		else if(screenWidth == 720 && screenHeight == 1232)		// XPERIA TABLET Z
		{
			GameInfo.screenType = 7;
		}
		print(GameInfo.screenType);
		
		// These three toggles can only set their GameInfo flags to true. Nothing here clears a
		// flag that is already true.
		if(isTest)
			GameInfo.test = true;
		
		
		if(isOld)
			GameInfo.oldGeneration = true;
		
		
		if(isiPad)
			GameInfo.isiPad = true;
		
		
		if(gameMode)
		{
			GameInfo.gameMode = GameInfo.MODE_MAIN;
			
		}
		else
		{
			GameInfo.gameMode = 1;
		}
		
		// limitLevel takes the inspector's canPlayLevel, 9 by default.
		GameInfo.limitLevel = canPlayLevel;
		
		// The saved "gameMode" key wins over the toggle above. On a first run, with no key, the
		// main mode is used. Because Awake runs before Start, the saved data is loaded by the time
		// Start reads isKeepPlay and maxLevel.
		if(!PlayerPrefs.HasKey("gameMode"))			// 맨첨 실행이면 0
		{
			GameInfo.gameMode = GameInfo.MODE_MAIN;
		}
		else
		{
			GameInfo.gameMode = PlayerPrefs.GetInt("gameMode");
		}

		
		// Only the active mode's saved data is loaded here. The other mode's fields keep whatever
		// values they had.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			PlayerPrefsX.GetGameData();
		else
			PlayerPrefsX.GetFreeGameData();
		
		
	}

	// Use this for initialization
	void Start ()
	{
		// Every later CallStatic on TapJoy depends on this handle, so Start must run before Ready
		// or any game-over path.
		TapJoy = new AndroidJavaClass("com.solremex.cn.TapJoyPluginActivity");
		
		// The values set here are only a starting point. Ready overwrites life and score again
		// according to its argument, so in practice this mainly decides which level Ready will
		// use.
		if(GameInfo.isKeepPlay == 0)		/// 새로 하는 게임이면 게임 처음부터
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
				GameInfo.playLevel = 1;
				GameInfo.lifeInfo = 3;
				GameInfo.currentPoint = 0;
				}
			else
			{
				GameInfo.playLevelFree = 1;
				GameInfo.lifeInfoFree = 3;
				GameInfo.currentPointFree = 0;
			}
		}
		else																/// 계속 하는 게임이면 마지막으로 저장된 게임데이터 불러오기
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				GameInfo.playLevel = GameInfo.levelInfo;
				GameInfo.score = GameInfo.currentPoint;
				GameInfo.life = GameInfo.lifeInfo;
			}
			else
			{
				GameInfo.playLevelFree = GameInfo.levelInfoFree;
				GameInfo.scoreFree = GameInfo.currentPointFree;
				GameInfo.lifeFree = GameInfo.lifeInfoFree;
			}
		}
		
		// The state stays none until Ready sets it to ready. GenerateBall later sets it to play.
		GameInfo.gameState = GameInfo.GameStates.none;
		
		mc = this.GetComponent<MenuController>();
		
		// The numbers passed to ChangeMenu are MenuController's own menu indices. skipNews chooses
		// 0 instead of 4.
		if(skipNews)
			mc.ChangeMenu(0);
		else
			mc.ChangeMenu(4);
		
		// _audio is cached for BlockExploded. The game-over branches fetch AudioControl again
		// through GetComponent.
		_audio = this.GetComponent<AudioControl>();
		
		// maxLevel is kept at least 1 in both modes so "continue" in Ready never starts at level 0
		// and a mode never played before opens only its first tile.
		if(GameInfo.maxLevel == 0)
			GameInfo.maxLevel = 1;
		if(GameInfo.maxLevelFree == 0)			// 유밭 버전
			GameInfo.maxLevelFree = 1;
		
		
		GameInfo.initLife = initLife;
		
	
		// Rebuilds both modes' five pack totals from the saved package strings. The format written in
		// NextLevel is "score_star/" five times, e.g. "1200_3/0_0/0_0/0_0/0_0/". A stored value
		// with fewer than five '/' parts or a part without '_' will throw here.
		{
			// 게임센터 좋아요.
			string[] _pack = PlayerPrefsX.GetStringArray("PackageData",'|');		// 게임센터 업데이트
			// An empty array leaves the pack totals with the values the earlier load gave them.
			// Index 5 after splitting on '/' is the empty text after the last '/', and it is
			// ignored.
			if(_pack.Length != 0)
			{
				// Fields 0 to 4 each hold "score_star". For the part "1200_3", int.Parse gives
				// 1200 for the score and 3 for the stars.
				string[] _split = _pack[0].Split(char.Parse("/"));
				string[] _split1 = _split[0].Split(char.Parse("_"));
				string[] _split2 = _split[1].Split(char.Parse("_"));
				string[] _split3 = _split[2].Split(char.Parse("_"));
				string[] _split4 = _split[3].Split(char.Parse("_"));
				string[] _split5 = _split[4].Split(char.Parse("_"));
				
				GameInfo.scorePack1 = int.Parse(_split1[0]);
				GameInfo.starPack1 = int.Parse(_split1[1]);
				GameInfo.scorePack2 = int.Parse(_split2[0]);
				GameInfo.starPack2 = int.Parse(_split2[1]);
				GameInfo.scorePack3 = int.Parse(_split3[0]);
				GameInfo.starPack3 = int.Parse(_split3[1]);
				GameInfo.scorePack4 = int.Parse(_split4[0]);
				GameInfo.starPack4 = int.Parse(_split4[1]);
				GameInfo.scorePack5 = int.Parse(_split5[0]);
				GameInfo.starPack5 = int.Parse(_split5[1]);
			}
		}
		{
			// 게임센터 좋아요.
			string[] _pack = PlayerPrefsX.GetStringArray("FreePackageData",'|');		// 게임센터 업데이트
			if(_pack.Length != 0)
			{
				string[] _split = _pack[0].Split(char.Parse("/"));
				string[] _split1 = _split[0].Split(char.Parse("_"));
				string[] _split2 = _split[1].Split(char.Parse("_"));
				string[] _split3 = _split[2].Split(char.Parse("_"));
				string[] _split4 = _split[3].Split(char.Parse("_"));
				string[] _split5 = _split[4].Split(char.Parse("_"));
				
				GameInfo.scorePack1Free = int.Parse(_split1[0]);
				GameInfo.starPack1Free = int.Parse(_split1[1]);
				GameInfo.scorePack2Free = int.Parse(_split2[0]);
				GameInfo.starPack2Free = int.Parse(_split2[1]);
				GameInfo.scorePack3Free = int.Parse(_split3[0]);
				GameInfo.starPack3Free = int.Parse(_split3[1]);
				GameInfo.scorePack4Free = int.Parse(_split4[0]);
				GameInfo.starPack4Free = int.Parse(_split4[1]);
				GameInfo.scorePack5Free = int.Parse(_split5[0]);
				GameInfo.starPack5Free = int.Parse(_split5[1]);
			}
		}
		
		// The handler is subscribed before authentication starts, so the sign-in event reaches
		// PlayerAuthenticated. Nothing in this class removes the subscription.
		GameCenterManager.playerAuthenticated += PlayerAuthenticated;
		GameCenterBinding.authenticateLocalPlayer();
	}
	
	/// <summary>
	/// Marks Game Center as available, then resends the achievement progress of all five main-mode
	/// packs once per install. The "update" key guards this, and the gold, silver and bronze
	/// thresholds are 27, 20 and 15 stars. Free-mode packs are not reported here.
	/// </summary>
	void PlayerAuthenticated()
	{
		GameInfo.gameCenter = true;

		// 사용자가 게임센터에 로그인 했을 때 업적 업데이트
		// Mission List
		// BronzePack1 && BronzePack2 && BronzePack3 && BronzePack4 && BronzePack5
		// SilverPack1 && SilverPack2 && SilverPack3 && SilverPack4 && SilverPack5
		// GoldPack1 && GoldPack2 && GoldPack3 && GoldPack4 && GoldPack5
		
		if(!PlayerPrefs.HasKey("update"))
		{
			// gameCenter was set to true just above, so this test always passes when it is
			// reached.
			if(GameInfo.gameCenter)
			{
				float percentComplete = 0;
				
				// Below a threshold, the percentage is stars divided by the threshold, times 100.
				// Once the threshold is reached, the percentage is 100. For example, 18 stars give
				// gold 66.67, silver 90 and bronze 100. A star total above 27 matches none of the
				// four branches, so that pack reports nothing.
				if(GameInfo.starPack1 < 15)
				{
					percentComplete = (GameInfo.starPack1/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
					percentComplete = (GameInfo.starPack1/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack1",percentComplete);
					percentComplete = (GameInfo.starPack1/15f)*100f;
					GameCenterBinding.reportAchievement("BronzePack1",percentComplete);
				}
				else if(GameInfo.starPack1 >= 15 && GameInfo.starPack1 < 20)
				{
					percentComplete = (GameInfo.starPack1/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
					percentComplete = (GameInfo.starPack1/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack1",percentComplete);
					GameCenterBinding.reportAchievement("BronzePack1",100);
				}
				else if(GameInfo.starPack1 >= 20 && GameInfo.starPack1 < 27)
				{
					percentComplete = (GameInfo.starPack1/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
					GameCenterBinding.reportAchievement("SilverPack1",100);
					GameCenterBinding.reportAchievement("BronzePack1",100);
				}
				else if(GameInfo.starPack1 == 27)
				{
					GameCenterBinding.reportAchievement("GoldPack1",100);
					GameCenterBinding.reportAchievement("SilverPack1",100);
					GameCenterBinding.reportAchievement("BronzePack1",100);
				}
				
				if(GameInfo.starPack2 < 15)
				{
					percentComplete = (GameInfo.starPack2/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
					percentComplete = (GameInfo.starPack2/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack2",percentComplete);
					percentComplete = (GameInfo.starPack2/15f)*100f;
					GameCenterBinding.reportAchievement("BronzePack2",percentComplete);
				}
				else if(GameInfo.starPack2 >= 15 && GameInfo.starPack2 < 20)
				{
					percentComplete = (GameInfo.starPack2/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
					percentComplete = (GameInfo.starPack2/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack2",percentComplete);
					GameCenterBinding.reportAchievement("BronzePack2",100);
				}
				else if(GameInfo.starPack2 >= 20 && GameInfo.starPack2 < 27)
				{
					percentComplete = (GameInfo.starPack2/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
					GameCenterBinding.reportAchievement("SilverPack2",100);
					GameCenterBinding.reportAchievement("BronzePack2",100);
				}
				else if(GameInfo.starPack2 == 27)
				{
					GameCenterBinding.reportAchievement("GoldPack2",100);
					GameCenterBinding.reportAchievement("SilverPack2",100);
					GameCenterBinding.reportAchievement("BronzePack2",100);
				}
				
				if(GameInfo.starPack3 < 15)
				{
					percentComplete = (GameInfo.starPack3/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
					percentComplete = (GameInfo.starPack3/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack3",percentComplete);
					percentComplete = (GameInfo.starPack3/15f)*100f;
					GameCenterBinding.reportAchievement("BronzePack3",percentComplete);
				}
				else if(GameInfo.starPack3 >= 15 && GameInfo.starPack3 < 20)
				{
					percentComplete = (GameInfo.starPack3/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
					percentComplete = (GameInfo.starPack3/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack3",percentComplete);
					GameCenterBinding.reportAchievement("BronzePack3",100);
				}
				else if(GameInfo.starPack3 >= 20 && GameInfo.starPack3 < 27)
				{
					percentComplete = (GameInfo.starPack3/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
					GameCenterBinding.reportAchievement("SilverPack3",100);
					GameCenterBinding.reportAchievement("BronzePack3",100);
				}
				else if(GameInfo.starPack3 == 27)
				{
					GameCenterBinding.reportAchievement("GoldPack3",100);
					GameCenterBinding.reportAchievement("SilverPack3",100);
					GameCenterBinding.reportAchievement("BronzePack3",100);
				}
				
				if(GameInfo.starPack4 < 15)
				{
					percentComplete = (GameInfo.starPack4/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
					percentComplete = (GameInfo.starPack4/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack4",percentComplete);
					percentComplete = (GameInfo.starPack4/15f)*100f;
					GameCenterBinding.reportAchievement("BronzePack4",percentComplete);
				}
				else if(GameInfo.starPack4 >= 15 && GameInfo.starPack4 < 20)
				{
					percentComplete = (GameInfo.starPack4/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
					percentComplete = (GameInfo.starPack4/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack4",percentComplete);
					GameCenterBinding.reportAchievement("BronzePack4",100);
				}
				else if(GameInfo.starPack4 >= 20 && GameInfo.starPack4 < 27)
				{
					percentComplete = (GameInfo.starPack4/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
					GameCenterBinding.reportAchievement("SilverPack4",100);
					GameCenterBinding.reportAchievement("BronzePack4",100);
				}
				else if(GameInfo.starPack4 == 27)
				{
					GameCenterBinding.reportAchievement("GoldPack4",100);
					GameCenterBinding.reportAchievement("SilverPack4",100);
					GameCenterBinding.reportAchievement("BronzePack4",100);
				}
				
				if(GameInfo.starPack5 < 15)
				{
					percentComplete = (GameInfo.starPack5/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
					percentComplete = (GameInfo.starPack5/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack5",percentComplete);
					percentComplete = (GameInfo.starPack5/15f)*100f;
					GameCenterBinding.reportAchievement("BronzePack5",percentComplete);
				}
				else if(GameInfo.starPack5 >= 15 && GameInfo.starPack5 < 20)
				{
					percentComplete = (GameInfo.starPack5/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
					percentComplete = (GameInfo.starPack5/20f)*100f;
					GameCenterBinding.reportAchievement("SilverPack5",percentComplete);
					GameCenterBinding.reportAchievement("BronzePack5",100);
				}
				else if(GameInfo.starPack5 >= 20 && GameInfo.starPack5 < 27)
				{
					percentComplete = (GameInfo.starPack5/27f)*100f;
					GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
					GameCenterBinding.reportAchievement("SilverPack5",100);
					GameCenterBinding.reportAchievement("BronzePack5",100);
				}
				else if(GameInfo.starPack5 == 27)
				{
					GameCenterBinding.reportAchievement("GoldPack5",100);
					GameCenterBinding.reportAchievement("SilverPack5",100);
					GameCenterBinding.reportAchievement("BronzePack5",100);
				}
				
				
			}
			// The key is written after the reports, so later sign-ins skip the whole block.
			PlayerPrefs.SetInt("update",1);
		}
	}
			
	/// <summary>
	/// 0 shows the leaderboard, 1 the achievements.
	/// </summary>
	public void GoGameCenter(int idx)
	{
		// Any idx other than 0 or 1 opens nothing.
		if(idx == 0)
			GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
		else if(idx == 1)
			GameCenterBinding.showAchievements();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Each block follows the same rule. Time accumulates only while its flag is set, and the
		// first frame past the limit clears both the local flag and the GameInfo flag that the
		// balls read. At 60 fps, an effect lasts about 420 frames.
		if(lineProtect)
		{
			lineProtectTime = lineProtectTime + Time.deltaTime;
			if(lineProtectTime > lineProtectTimeValue)
			{
				lineProtect = false;
				lineProtectTime = 0;
				GameInfo.lineProtect = false;
				// The shield object is destroyed when protection expires, so EatItem's null check
				// creates a new one the next time the item is picked up.
				if(instantiatedBallProtect != null)
					Destroy(instantiatedBallProtect);
			}
		}
		
	
		// Picking up the same item again sets its counter back to 0, which restarts the full 7
		// seconds rather than adding to the time left.
		if(isBig)
		{
			bigTime = bigTime + Time.deltaTime;
			if(bigTime > 7)
			{
				isBig = false;
				bigTime = 0;
				GameInfo.ballBig = false;
			}
		}
		
		if(isFast)
		{
			fastTime = fastTime + Time.deltaTime;
			if(fastTime > 7)
			{
				isFast = false;
				fastTime = 0;
				GameInfo.ballFaster = false;
			}
		}
		
		if(isSlow)
		{
			slowTime = slowTime + Time.deltaTime;
			if(slowTime > 7)
			{
				isSlow = false;
				slowTime = 0;
				GameInfo.ballSlower = false;
			}
		}
		
	}
	
	/// <summary>
	/// Puts a level on screen. It hides the ad view, shows help until the "showHelp" key exists,
	/// clears the ball effects, sets the current mode's lives, score and level from str, chooses
	/// the pack and background, then creates the level prefabs, the UI, the tap-to-play prompt and
	/// a rope. str is "new", "tryagain" or "continue", and any other value resumes saved data.
	/// </summary>
	public void Ready(string str)
	{
		TapJoy.CallStatic("SetAdViewEnable",false);
		
		// This method never writes the "showHelp" key, so the help prefab appears on every Ready
		// until something else sets it.
		if(!PlayerPrefs.HasKey("showHelp"))
		{
			instantiatedShowHelp = Instantiate(showHelp) as GameObject;
		}
		
		
		GameInfo.menuGubun = 2;
		
		
		GameInfo.gameState = GameInfo.GameStates.ready;
		
		GameInfo.ballBig = false;
		GameInfo.ballFaster = false;
		GameInfo.ballSlower = false;
		// ballCount starts at 1 for the ball that GenerateBall will spawn. DieBall counts down
		// from here, and CreateBonusBall adds 2 for each Multi item.
		GameInfo.ballCount = 1;
		
		// "new" and "tryagain" are handled the same way. Lives go back to initLife and the score
		// to 0, the current level is stored as the resume point, maxLevel is raised to it if it is
		// higher, and the mode's data is saved.
		if(str == "new")
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				GameInfo.life = initLife;
				GameInfo.score = 0;
				GameInfo.levelInfo = GameInfo.playLevel;
				GameInfo.currentPoint = GameInfo.score;
				GameInfo.lifeInfo = GameInfo.life;
				
				// maxLevel never drops in this path. With maxLevel 12, starting level 5 leaves it
				// at 12, and starting level 13 raises it to 13.
				if(GameInfo.playLevel >= GameInfo.maxLevel)
				{
					GameInfo.maxLevel = GameInfo.playLevel;
				}
				
				PlayerPrefsX.SetGameData();
			}
			else
			{
				GameInfo.lifeFree = initLife;
				GameInfo.scoreFree = 0;
				GameInfo.levelInfoFree = GameInfo.playLevelFree;
				GameInfo.currentPointFree = GameInfo.scoreFree;
				GameInfo.lifeInfoFree = GameInfo.lifeFree;
				
				if(GameInfo.playLevelFree >= GameInfo.maxLevelFree)
				{
					GameInfo.maxLevelFree = GameInfo.playLevelFree;
				}
				PlayerPrefsX.SetFreeGameData();
			}
		}
		else if(str == "tryagain")
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				GameInfo.life = initLife;
				GameInfo.score = 0;
				GameInfo.levelInfo = GameInfo.playLevel;
				GameInfo.currentPoint = GameInfo.score;
				GameInfo.lifeInfo = GameInfo.life;
				if(GameInfo.playLevel >= GameInfo.maxLevel)
				{
					GameInfo.maxLevel = GameInfo.playLevel;
				}
				PlayerPrefsX.SetGameData();
			}
			else
			{
				GameInfo.lifeFree = initLife;
				GameInfo.scoreFree = 0;
				GameInfo.levelInfoFree = GameInfo.playLevelFree;
				GameInfo.currentPointFree = GameInfo.scoreFree;
				GameInfo.lifeInfoFree = GameInfo.lifeFree;
				if(GameInfo.playLevelFree >= GameInfo.maxLevelFree)
				{
					GameInfo.maxLevelFree = GameInfo.playLevelFree;
				}
				PlayerPrefsX.SetFreeGameData();
			}
		}
		else if(str == "continue")
		{
			// "continue" jumps to the highest unlocked level with fresh lives and zero score. For
			// example, maxLevel 12 means level 12 with initLife lives.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				GameInfo.life = initLife;
				GameInfo.score = 0;
				GameInfo.currentPoint = GameInfo.score;
				GameInfo.lifeInfo = GameInfo.life;
				
				GameInfo.playLevel = GameInfo.maxLevel;
				PlayerPrefsX.SetGameData();
			}
			else
			{
				GameInfo.lifeFree = initLife;
				GameInfo.scoreFree = 0;
				GameInfo.currentPointFree = GameInfo.scoreFree;
				GameInfo.lifeInfoFree = GameInfo.lifeFree;
				
				GameInfo.playLevelFree = GameInfo.maxLevelFree;
				PlayerPrefsX.SetFreeGameData();
			}
		}
		else
		{
			// Any other str resumes from storage. The saved data is reloaded, and the score is
			// taken from the saved currentPoint before the data is written back.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				GameInfo.score = 0;
				GameInfo.life = initLife;
				
				PlayerPrefsX.GetGameData();
				
				GameInfo.score = GameInfo.currentPoint;
				GameInfo.lifeInfo = GameInfo.life;
				
				if(GameInfo.playLevel >= GameInfo.maxLevel)
				{
					GameInfo.maxLevel = GameInfo.playLevel;
				}
				PlayerPrefsX.SetGameData();
			}
			else
			{
				GameInfo.scoreFree = 0;
				GameInfo.lifeFree = initLife;
				
				PlayerPrefsX.GetFreeGameData();
				
				GameInfo.scoreFree = GameInfo.currentPointFree;
				GameInfo.lifeInfoFree = GameInfo.lifeFree;
				
				if(GameInfo.playLevelFree >= GameInfo.maxLevelFree)
				{
					GameInfo.maxLevelFree = GameInfo.playLevelFree;
				}
				PlayerPrefsX.SetFreeGameData();
			}				
		}
		
		
		// Nine levels make one pack: 1 to 9 is pack 1, 10 to 18 is pack 2, and so on up to 37 to
		// 45 for pack 5. For example, level 22 gives pack 3 and background 3. A level above 45
		// matches no branch, so packNum and the background stay as they were.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			// 팩 재설정
			if(GameInfo.playLevel <= 9)
			{
				GameInfo.packNum = 1;
				backGround.GetComponent<BackControl>().ChangeBackground(1);
			}
			else if(GameInfo.playLevel > 9 && GameInfo.playLevel <= 18)
			{
				GameInfo.packNum = 2;
				backGround.GetComponent<BackControl>().ChangeBackground(2);
			}
			else if(GameInfo.playLevel > 18 && GameInfo.playLevel <= 27)
			{
				GameInfo.packNum = 3;
				backGround.GetComponent<BackControl>().ChangeBackground(3);
			}
			else if(GameInfo.playLevel > 27 && GameInfo.playLevel <= 36)
			{
				GameInfo.packNum = 4;
				backGround.GetComponent<BackControl>().ChangeBackground(4);
			}
			else if(GameInfo.playLevel > 36 && GameInfo.playLevel <= 45)
			{
				GameInfo.packNum = 5;
				backGround.GetComponent<BackControl>().ChangeBackground(5);
			}
			// The score is cleared after the branches above, so each Ready shows 0, including a
			// resume that had copied currentPoint into score.
			GameInfo.score = 0;
		}
		else		// 유밭 버전 실행이면
		{
			if(GameInfo.playLevelFree <= 9)
			{
				GameInfo.packNum = 1;
				backGround.GetComponent<BackControl>().ChangeBackground(1);
			}
			else if(GameInfo.playLevelFree > 9 && GameInfo.playLevelFree <= 18)
			{
				GameInfo.packNum = 2;
				backGround.GetComponent<BackControl>().ChangeBackground(2);
			}
			else if(GameInfo.playLevelFree > 18 && GameInfo.playLevelFree <= 27)
			{
				GameInfo.packNum = 3;
				backGround.GetComponent<BackControl>().ChangeBackground(3);
			}
			else if(GameInfo.playLevelFree > 27 && GameInfo.playLevelFree <= 36)
			{
				GameInfo.packNum = 4;
				backGround.GetComponent<BackControl>().ChangeBackground(4);
			}
			else if(GameInfo.playLevelFree > 36 && GameInfo.playLevelFree <= 45)
			{
				GameInfo.packNum = 5;
				backGround.GetComponent<BackControl>().ChangeBackground(5);
			}
			GameInfo.scoreFree = 0;
		}
		
		// A new basicLevel instance is made on every Ready. CleanGame, the game-over branches and
		// NextLevelTiming destroy it through this reference.
		instantiatedBasicLevel = Instantiate(basicLevel) as GameObject;
		
		// 여기부터 게임 시작
		if(instantiatedGameUI == null)
		{		
			// The UI is created only when no instance is alive. CleanGame destroys it, so the next
			// Ready builds a fresh one, while a Ready without a CleanGame before it reuses the
			// existing UI and only refreshes the life display.
			instantiatedGameUI = Instantiate(gameUI) as GameObject;
			guc = instantiatedGameUI.GetComponent<GameUIController>();
			guc.LifeControl();
		}
		else
		{
			guc.LifeControl();
		}
		
		
		// The TextMeshes are read again every time, because the UI object may be a new instance.
		score = instantiatedGameUI.GetComponent<GameUIController>().score;
		levelInfo = instantiatedGameUI.GetComponent<GameUIController>().level;
		
		score.renderer.material.color = new Color(1,0.871f,0f,1);
		
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			score.text = GameInfo.score.ToString();
			// Level 0 is turned into 1 so that the index playLevel-1 is never -1. A level above
			// the array lengths throws when the array is indexed.
			if(GameInfo.playLevel == 0)
			{
				GameInfo.playLevel = 1;
			}
			instantiatedBlock = Instantiate(block[GameInfo.playLevel-1]) as GameObject;
			instantiatedLevel = Instantiate(level[GameInfo.playLevel-1]) as GameObject;
			levelInfo.text = GameInfo.playLevel.ToString();
		}
		else			// 유밭 버전 실행이면
		{
			Debug.Log("GameInfo.playLevelFree: " + GameInfo.playLevelFree);
			score.text = GameInfo.scoreFree.ToString();
			if(GameInfo.playLevelFree == 0)
			{
				GameInfo.playLevelFree = 1;
			}
			instantiatedBlock = Instantiate(block[GameInfo.playLevelFree-1]) as GameObject;
			instantiatedLevel = Instantiate(level[GameInfo.playLevelFree-1]) as GameObject;
			Debug.Log("GameInfo.playLevelFree: " + GameInfo.playLevelFree);
			levelInfo.text = GameInfo.playLevelFree.ToString();
		}
		
		
		// The tap-to-play prompt is not kept in a field, so this class never destroys it.
		Instantiate(tapToPlay);
		
		
		// Each new rope needs its RopeControl looked up again, since rc is what GenerateBall uses
		// to let the rope move.
		instantiatedRope = Instantiate(rope) as GameObject;
		
		rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
		
		// packNum is set again from the same level with the same nine-level ranges, this time
		// without changing the background.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			if(GameInfo.playLevel <= 9)
			{
				GameInfo.packNum = 1;
			}
			else if(GameInfo.playLevel > 9 && GameInfo.playLevel <= 18)
			{
				GameInfo.packNum = 2;
			}
			else if(GameInfo.playLevel > 18 && GameInfo.playLevel <= 27)
			{
				GameInfo.packNum = 3;
			}
			else if(GameInfo.playLevel > 27 && GameInfo.playLevel <= 36)
			{
				GameInfo.packNum = 4;
			}
			else if(GameInfo.playLevel > 36 && GameInfo.playLevel <= 45)
			{
				GameInfo.packNum = 5;
			}
		}
		else			// 유밭 버전 실행이면
		{
			if(GameInfo.playLevelFree <= 9)
			{
				GameInfo.packNum = 1;
			}
			else if(GameInfo.playLevelFree > 9 && GameInfo.playLevelFree <= 18)
			{
				GameInfo.packNum = 2;
			}
			else if(GameInfo.playLevelFree > 18 && GameInfo.playLevelFree <= 27)
			{
				GameInfo.packNum = 3;
			}
			else if(GameInfo.playLevelFree > 27 && GameInfo.playLevelFree <= 36)
			{
				GameInfo.packNum = 4;
			}
			else if(GameInfo.playLevelFree > 36 && GameInfo.playLevelFree <= 45)
			{
				GameInfo.packNum = 5;
			}
		}
	}
	
	
	public void BreakBlock(int _score)
	{
		// The score update runs as a coroutine, so the text changes one frame after the points are
		// added.
		StartCoroutine(ScoreStep(_score));
	}
	
	/// <summary>
	/// The points go into the active mode's score right away. After one frame the text is rewritten
	/// from the total, so several hits in the same frame each add their points, and each then
	/// writes the same final total.
	/// </summary>
	IEnumerator ScoreStep(int _score)
	{
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			GameInfo.score = GameInfo.score + _score;
		}
		else		// 유밭 버전 실행이면
		{
			GameInfo.scoreFree = GameInfo.scoreFree + _score;
		}
		yield return true;
		
		// The UI may have been destroyed during the frame that was waited. A destroyed Unity
		// object compares equal to null, so the text write is skipped in that case.
		if(score != null)
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				score.text = GameInfo.score.ToString();
			else
				score.text = GameInfo.scoreFree.ToString();
		}
	}
	
	/// <summary>
	/// Only refreshes the score text from the stored total. The total itself is changed elsewhere,
	/// and score must have been set by Ready.
	/// </summary>
	public void AddStarScore()
	{
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			score.text = GameInfo.score.ToString();
		else
			score.text = GameInfo.scoreFree.ToString();
		
	}
	
	// 레벨이 끝나고 다음 게임을 위한 초기화
	public void CleanGame(string str)
	{
		// Takes down everything a level created, including the UI and every object tagged ball,
		// item, garbage or bgobj. It does not touch lives, score or saved progress. "bgobj"
		// objects are removed only here.
		GameInfo.gameState = GameInfo.GameStates.none;		// 상태변경
		
		if(instantiatedRope != null)
			Destroy(instantiatedRope);
		if(instantiatedBlock != null)
			Destroy(instantiatedBlock);
		if(instantiatedLevel != null)
			Destroy(instantiatedLevel);
		if(instantiatedGameUI != null)
			Destroy(instantiatedGameUI);
		if(instantiatedBasicLevel != null)
			Destroy(instantiatedBasicLevel);
		if(instantiatedRandomItem != null)
			Destroy(instantiatedRandomItem);
		if(instantiatedGameOver != null)
			Destroy(instantiatedGameOver);
		if(instantiatedCompleted != null)
			Destroy(instantiatedCompleted);
		
		// Destroy takes effect at the end of the frame, so a tag search later in the same frame
		// would still find these objects.
		GameObject[] goBall = GameObject.FindGameObjectsWithTag("ball");
		foreach(GameObject obj in goBall)
		{
			Destroy(obj);
		}
		
		GameObject[] goItem = GameObject.FindGameObjectsWithTag("item");
		foreach(GameObject obj in goItem)
		{
			Destroy(obj);
		}
		
		GameObject[] goGarbage = GameObject.FindGameObjectsWithTag("garbage");
		foreach(GameObject obj in goGarbage)
		{
			Destroy(obj);
		}
		
		GameObject[] bgObj = GameObject.FindGameObjectsWithTag("bgobj");
		foreach(GameObject obj in bgObj)
		{
			Destroy(obj);
		}
	}

	/// <summary>
	/// Ends the attempt at once, whatever the ball count. All balls are removed, ballCount is set
	/// to 0 and state to playStop, and then the same life check as DieBall runs: continue with a
	/// new rope, or game over.
	/// </summary>
	public void DieRolly()
	{
			GameObject[] ball = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject go in ball)
			{
				Destroy(go);
			}
			
			GameInfo.ballCount = 0;
			GameInfo.gameState = GameInfo.GameStates.playStop;
			
			Destroy(instantiatedRope);
		
			GameObject[] goGarbage = GameObject.FindGameObjectsWithTag("garbage");
			foreach(GameObject obj in goGarbage)
			{
				Destroy(obj);
			}
			
			GameObject[] goItem = GameObject.FindGameObjectsWithTag("item");
			foreach(GameObject obj in goItem)
			{
				Destroy(obj);
			}
		
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 클레식 버전 실행이면
			{
				// A life count above 1 allows another try, so 1 is the last life. With life 2 the
				// first loss leaves 1 and play continues, and with life 1 the next loss means game
				// over with life 0.
				if(GameInfo.life > 1)
				{
					GameInfo.life--;
					Instantiate(tapToPlay);
					
					instantiatedRope = Instantiate(rope) as GameObject;
		
					rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
					
					GameInfo.levelInfo = GameInfo.playLevel;
					GameInfo.currentPoint = GameInfo.score;
					GameInfo.lifeInfo = GameInfo.life;
					
					// isKeepPlay 1 tells the next Start to resume at the saved level with the
					// saved points and lives.
					GameInfo.isKeepPlay = 1;				// Keep Play하면 불러오는 Flag
					
					PlayerPrefsX.SetGameData();
					guc.LifeControl();
				}
				else
				{
					// Game-over sequence: set lives to 0 and refresh the UI, set state to finish,
					// show the game-over prefab and the ad view, then remove the level objects.
					// The resume fields change only in memory, because this branch makes no
					// PlayerPrefs call. They persist only if a later save writes them.
					GameInfo.life = 0;
					guc.LifeControl();
					GameInfo.gameState = GameInfo.GameStates.finish;
					instantiatedGameOver = Instantiate (gameOver) as GameObject;
					
					TapJoy.CallStatic("SetAdViewEnable",true);
					
					GameInfo.life = 0;
					if(instantiatedBasicLevel != null)
						Destroy(instantiatedBasicLevel);
					if(instantiatedBlock != null)
						Destroy(instantiatedBlock);
					if(instantiatedLevel != null)
						Destroy(instantiatedLevel);
					
					GameInfo.levelInfo = GameInfo.playLevel;
					GameInfo.currentPoint = GameInfo.score;
					GameInfo.lifeInfo = GameInfo.life;
		
					// 최대 레벨 설정
					if(GameInfo.maxLevel == 0 || GameInfo.playLevel >= GameInfo.maxLevel)
					{
						// A failed level still unlocks itself. Failing level 7 with maxLevel 5
						// raises maxLevel to 7, so "continue" starts there.
						GameInfo.maxLevel = GameInfo.playLevel;
					}
					
					// isKeepPlay 0 makes the next Start begin a fresh game at level 1.
					GameInfo.isKeepPlay = 0;				// Level Fail하면 0으로 다시 시작
					GetComponent<AudioControl>().PlayEffect(100);
					if(instantiatedRope != null)
						Destroy(instantiatedRope);
					// Assets are unloaded after the destroys above, so the prefabs just released
					// can be freed.
					Resources.UnloadUnusedAssets();
				}
			}
			else		// 유밭 버전 실행이면
			{
				// The other mode follows the same steps on its own life, level, point and
				// keep-play fields, and saves with SetFreeGameData.
				if(GameInfo.lifeFree > 1)
				{
					GameInfo.lifeFree--;
					Instantiate(tapToPlay);
					
					instantiatedRope = Instantiate(rope) as GameObject;
		
					rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
					
					GameInfo.levelInfoFree = GameInfo.playLevelFree;
					GameInfo.currentPointFree = GameInfo.scoreFree;
					GameInfo.lifeInfoFree = GameInfo.lifeFree;
					
					GameInfo.isKeepPlayFree = 1;				// Keep Play하면 불러오는 Flag
					PlayerPrefsX.SetFreeGameData();
					guc.LifeControl();
	
				}
				else
				{
					GameInfo.lifeFree = 0;
					guc.LifeControl();
					GameInfo.gameState = GameInfo.GameStates.finish;
					instantiatedGameOver = Instantiate (gameOver) as GameObject;
					
					TapJoy.CallStatic("SetAdViewEnable",true);
					
					GameInfo.lifeFree = 0;
					if(instantiatedBasicLevel != null)
						Destroy(instantiatedBasicLevel);
					if(instantiatedBlock != null)
						Destroy(instantiatedBlock);
					if(instantiatedLevel != null)
						Destroy(instantiatedLevel);
					
					GameInfo.levelInfoFree = GameInfo.playLevelFree;
					GameInfo.currentPointFree = GameInfo.scoreFree;
					GameInfo.lifeInfoFree = GameInfo.lifeFree;
		
					// 최대 레벨 설정
					if(GameInfo.maxLevelFree == 0 || GameInfo.playLevelFree >= GameInfo.maxLevelFree)
					{
						GameInfo.maxLevelFree = GameInfo.playLevelFree;
					}
					
					GameInfo.isKeepPlayFree = 0;				// Level Fail하면 0으로 다시 시작
					GetComponent<AudioControl>().PlayEffect(100);
					if(instantiatedRope != null)
						Destroy(instantiatedRope);
					Resources.UnloadUnusedAssets();
				}
			}	// 게임모드 판별
	}
	
	// 남은 볼이 없는지 확인하고 객체 재생성 혹은 GameOver
	public void DieBall()
	{
		// Called once for each lost ball. Only the ball that brings the count to 0 ends the
		// attempt. After a Multi item there are 3 balls, so the first two drops leave 2 and then 1
		// with nothing else happening. The finish check stops a second game over when balls land
		// after the game has ended.
		GameInfo.ballCount--;
		if(GameInfo.ballCount == 0 && GameInfo.gameState != GameInfo.GameStates.finish)
		{
			GameInfo.gameState = GameInfo.GameStates.playStop;		// 게임상태 변경
			
			// The rope is destroyed here, and a new one is made below only if a life remains.
			Destroy(instantiatedRope);
			
			GameObject[] goItem = GameObject.FindGameObjectsWithTag("item");
			foreach(GameObject obj in goItem)
			{
				Destroy(obj);
			}
			
			GameObject[] goGarbage = GameObject.FindGameObjectsWithTag("garbage");
			foreach(GameObject obj in goGarbage)
			{
				Destroy(obj);
			}
			
			GameObject[] goBall = GameObject.FindGameObjectsWithTag("ball");
			foreach(GameObject obj in goBall)
			{
				Destroy(obj);
			}
			
			// The branches below match DieRolly: on any life above 1 they save progress with
			// isKeepPlay 1, and on the last life they run the game-over sequence.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 클래식 버전 실행이면
			{
				if(GameInfo.life > 1)		// 생명이 남아 있으면
				{
					GameInfo.life--;		// 생명 줄이고
					Instantiate(tapToPlay);	// 다시 볼 쏠 수 있는 준비
					
					// 로프 새로 만듦
					instantiatedRope = Instantiate(rope) as GameObject;
		
					rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
		
					
					GameInfo.levelInfo = GameInfo.playLevel;
					GameInfo.currentPoint = GameInfo.score;
					GameInfo.lifeInfo = GameInfo.life;
					
					GameInfo.isKeepPlay = 1;				// Keep Play하면 불러오는 Flag
					PlayerPrefsX.SetGameData();
					guc.LifeControl();
	
				}
				else		// 생명이 없으면
				{
					GameInfo.life = 0;
					guc.LifeControl();
					GameInfo.gameState = GameInfo.GameStates.finish;		// 엔드 게임
					
					instantiatedGameOver = Instantiate (gameOver) as GameObject;
					
					TapJoy.CallStatic("SetAdViewEnable",true);
					
					GameInfo.life = 0;
					if(instantiatedBasicLevel != null)
						Destroy(instantiatedBasicLevel);
					if(instantiatedBlock != null)
						Destroy(instantiatedBlock);
					if(instantiatedLevel != null)
						Destroy(instantiatedLevel);
					
					GameInfo.levelInfo = GameInfo.playLevel;
					GameInfo.currentPoint = GameInfo.score;
					GameInfo.lifeInfo = GameInfo.life;
		
					// 최대 레벨 설정
					if(GameInfo.maxLevel == 0 || GameInfo.playLevel >= GameInfo.maxLevel)
					{
						GameInfo.maxLevel = GameInfo.playLevel;
					}
					
					GameInfo.isKeepPlay = 0;				// Level Fail하면 0으로 다시 시작
					GetComponent<AudioControl>().PlayEffect(100);
					
					if(instantiatedRope != null)
						Destroy(instantiatedRope);
				
					Resources.UnloadUnusedAssets();		// 파일 버리고
				}
			}
			else		// 유밭 버전 실행이면
			{
				if(GameInfo.lifeFree > 1)		// 생명이 남아 있으면
				{
					GameInfo.lifeFree--;		// 생명 줄이고
					Instantiate(tapToPlay);	// 다시 볼 쏠 수 있는 준비
					
					// 로프 새로 만듦
					instantiatedRope = Instantiate(rope) as GameObject;
		
					rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
		
					
					GameInfo.levelInfoFree = GameInfo.playLevelFree;
					GameInfo.currentPointFree = GameInfo.scoreFree;
					GameInfo.lifeInfoFree = GameInfo.lifeFree;
					
					GameInfo.isKeepPlayFree = 1;				// Keep Play하면 불러오는 Flag
					PlayerPrefsX.SetFreeGameData();
					guc.LifeControl();
	
				}
				else		// 생명이 없으면
				{
					GameInfo.lifeFree = 0;
					guc.LifeControl();
					GameInfo.gameState = GameInfo.GameStates.finish;		// 엔드 게임
					
					instantiatedGameOver = Instantiate (gameOver) as GameObject;
					
					TapJoy.CallStatic("SetAdViewEnable",true);
					
					GameInfo.lifeFree = 0;
					if(instantiatedBasicLevel != null)
						Destroy(instantiatedBasicLevel);
					if(instantiatedBlock != null)
						Destroy(instantiatedBlock);
					if(instantiatedLevel != null)
						Destroy(instantiatedLevel);
					
					GameInfo.levelInfoFree = GameInfo.playLevelFree;
					GameInfo.currentPointFree = GameInfo.scoreFree;
					GameInfo.lifeInfoFree = GameInfo.lifeFree;
					
		
					// 최대 레벨 설정
					if(GameInfo.maxLevelFree == 0 || GameInfo.playLevelFree >= GameInfo.maxLevelFree)
					{
						GameInfo.maxLevelFree = GameInfo.playLevelFree;
					}
					
					GameInfo.isKeepPlayFree = 0;				// Level Fail하면 0으로 다시 시작
					GetComponent<AudioControl>().PlayEffect(100);
					
					if(instantiatedRope != null)
						Destroy(instantiatedRope);
				
					Resources.UnloadUnusedAssets();		// 파일 버리고
				}
			}
		}
	}
	
	// Level Fail 했을 때 다시 시작
	public void DieLevel()
	{
		// Handles a failed level without saving. It clears rope, items, balls and garbage and
		// takes a life. On the last life it destroys only the block and shows game over. A new
		// rope is created at the end in every case, including after game over. ballCount and state
		// are left unchanged when a life remains.
		Destroy(instantiatedRope);
		
		GameObject[] goItem = GameObject.FindGameObjectsWithTag("item");
		foreach(GameObject obj in goItem)
		{
			Destroy(obj);
		}
		
		GameObject[] goBall = GameObject.FindGameObjectsWithTag("ball");
		foreach(GameObject obj in goBall)
		{
			Destroy(obj);
		}
		
		GameObject[] goGarbage = GameObject.FindGameObjectsWithTag("garbage");
		foreach(GameObject obj in goGarbage)
		{
			Destroy(obj);
		}
		
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 클래식 버전 실행이면
		{
			// Unlike DieBall, this branch neither writes the resume fields nor saves to
			// PlayerPrefs.
			if(GameInfo.life > 1)		// 생명이 남아 있으면
			{
				GameInfo.life--;		// 생명 줄이고
				Instantiate(tapToPlay);	// 다시 볼 쏠 수 있는 준비
				
				guc.LifeControl();
			}
			else		// 목숨이 없으면 게임 오버
			{
				GameInfo.life = 0;
				guc.LifeControl();
				GameInfo.gameState = GameInfo.GameStates.finish;		// 엔드 게임
				
				instantiatedGameOver = Instantiate (gameOver) as GameObject;
				
				TapJoy.CallStatic("SetAdViewEnable",true);
				
				GameInfo.life = 0;
				if(instantiatedBlock != null)
					Destroy(instantiatedBlock);
				
				
				Resources.UnloadUnusedAssets();		// 파일 버리고
			}
		}
		else		// 유밭 버전 실행이면
		{
			if(GameInfo.lifeFree > 1)		// 생명이 남아 있으면
			{
				GameInfo.lifeFree--;		// 생명 줄이고
				Instantiate(tapToPlay);	// 다시 볼 쏠 수 있는 준비
				
				guc.LifeControl();
			}
			else		// 목숨이 없으면 게임 오버
			{
				GameInfo.lifeFree = 0;
				guc.LifeControl();
				GameInfo.gameState = GameInfo.GameStates.finish;		// 엔드 게임
				
				instantiatedGameOver = Instantiate (gameOver) as GameObject;
				
				TapJoy.CallStatic("SetAdViewEnable",true);
				
				GameInfo.lifeFree = 0;
				if(instantiatedBlock != null)
					Destroy(instantiatedBlock);
				
				
				Resources.UnloadUnusedAssets();		// 파일 버리고
			}
		}
		
		// 로프 다시 부른다.
		instantiatedRope = Instantiate(rope) as GameObject;
		
		// Both outcomes fall through to here, so rc always ends up pointing to this new rope.
		rc = instantiatedRope.transform.GetChild(0).gameObject.GetComponent<RopeControl>();
		
	}

	
	// 게임 중에 있는 볼 생성
	public void GenerateBall()
	{
		// Starts play with one ball. It sets state to play, enables ball collisions, clears the
		// size and speed effects, refills lives after a game over, caches the level controller,
		// spawns the ball and lets the rope move.
		GameInfo.gameState = GameInfo.GameStates.play;		// 게임상태 변경
		
		GameInfo.ballCollider = true;
		
		// 아이템 관련 Flag
		GameInfo.ballBig = false;
		GameInfo.ballFaster = false;
		GameInfo.ballSlower = false;
		
		// A life of 0 is possible only after game over, so a ball started after that begins with
		// initLife lives again.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 클레식 버전 실행이면
		{
			if(GameInfo.life == 0)		// 생명이 0이면
			{
				GameInfo.life = initLife;		// 기본 생명 입력
			}
		}
		else		// 유밭 버전 실행이면
		{
			if(GameInfo.lifeFree == 0)
			{
				GameInfo.lifeFree = initLife;
			}
		}
		
		// The "Level" tag must exist at this point. FindWithTag returns null without one, and
		// GetComponent on null then throws. LevelFinish later uses the cached _level.
		_level = GameObject.FindWithTag("Level").GetComponent<LevelControl>();
		
		instantiatedBall = Instantiate(ballPrefab) as GameObject;
		
		// destroyAll is set by NextLevelTiming. The first ball after a cleared level clears the
		// flag again and makes a rope if none exists.
		if(GameInfo.destroyAll)
		{
			GameInfo.destroyAll = false;
			trackLevel = true;
			if(instantiatedRope == null)
			{
				instantiatedRope = Instantiate(rope) as GameObject;
			}
		}
		rc.canMove = true;
	}
	
	
	
	/// <summary>
	/// Lets the rope move 0.1 seconds after the coroutine starts, instead of at once.
	/// </summary>
	IEnumerator RopeMoveTiming()
	{
		yield return new WaitForSeconds(0.1f);
		rc.canMove = true;
	}
	
	/// <summary>
	/// Records a cleared level. It moves to the next level, adds the star bonus, unlocks the next
	/// level, merges the result into the record string of the current pack, saves it, and reports
	/// to Game Center when signed in. Then it rebuilds the total and package string and starts
	/// NextLevelTiming.
	/// </summary>
	public void NextLevel()
	{
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 클래식 버전 실행이면
		{
			// levelNumber keeps the level just played, because playLevel moves on. On the last
			// level playLevel stays the same. With 45 blocks, clearing level 45 leaves playLevel
			// at 45.
			GameInfo.levelNumber = GameInfo.playLevel;						// 레벨 저장
			if(GameInfo.playLevel < block.Length)
				GameInfo.playLevel++;
			
			GameInfo.levelInfo = GameInfo.playLevel;
			
			// The star bonus is added to the score: 1 star adds 500, 2 stars add 1000, 3 stars add
			// 2000. For any other star value, currentPoint keeps its earlier value.
			if(GameInfo.star == 1)
			{
				GameInfo.currentPoint = GameInfo.score + 500;
			}
			else if(GameInfo.star == 2)
			{
				GameInfo.currentPoint = GameInfo.score + 1000;
			}
			else if(GameInfo.star == 3)
			{
				GameInfo.currentPoint = GameInfo.score + 2000;
			}
			GameInfo.lifeInfo = GameInfo.life;
			
			GameInfo.isKeepPlay = 1;				// Keep Play하면 불러오는 Flag
			
			// The next level is unlocked only when the level cleared is the highest one reached.
			// With maxLevel 8, clearing 8 unlocks 9, while clearing 5 leaves maxLevel at 8.
			if(GameInfo.levelNumber == GameInfo.maxLevel && GameInfo.maxLevel < block.Length)
			{
				GameInfo.maxLevel++;									// 플레이한 맨 마지막 레벨 저장
			}
			
			
			// Each remaining life adds 1000. For example, score 3200, 2 stars and 2 lives give
			// currentPoint 4200 and levelScore 6200.
			GameInfo.levelScore = GameInfo.currentPoint + (GameInfo.life) * 1000;
			GameInfo.levelStar = GameInfo.star;					// 레벨에 따른 Star
		}
		else		// 유밭 버전 실행이면
		{
			GameInfo.levelNumberFree = GameInfo.playLevelFree;						// 레벨 저장
			if(GameInfo.playLevelFree < block.Length)
				GameInfo.playLevelFree++;
			
			GameInfo.levelInfoFree = GameInfo.playLevelFree;
			
			if(GameInfo.star == 1)
			{
				GameInfo.currentPointFree = GameInfo.scoreFree + 500;
			}
			else if(GameInfo.star == 2)
			{
				GameInfo.currentPointFree = GameInfo.scoreFree + 1000;
			}
			else if(GameInfo.star == 3)
			{
				GameInfo.currentPointFree = GameInfo.scoreFree + 2000;
			}
			GameInfo.lifeInfoFree = GameInfo.lifeFree;
			
			GameInfo.isKeepPlayFree = 1;				// Keep Play하면 불러오는 Flag
			
			if(GameInfo.levelNumberFree == GameInfo.maxLevelFree && GameInfo.maxLevelFree < block.Length)
			{
				GameInfo.maxLevelFree++;									// 플레이한 맨 마지막 레벨 저장
			}
			
			
			GameInfo.levelScoreFree = GameInfo.currentPointFree + (GameInfo.lifeFree) * 1000;
			GameInfo.levelStarFree = GameInfo.star;					// 레벨에 따른 Star
			
		}
		
		// flag records whether the pack already holds an entry for the level just cleared.
		bool flag=false;
		if(GameInfo.packNum == 1)
		{
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				// A pack record is a list of "level/score/stars/time" entries, each ending in '|'.
				// For example, "3/6200/2/41.5|" is level 3 with 6200 points, 2 stars and 41.5
				// seconds.
				_pack = PlayerPrefsX.GetStringArray("PackInfo1",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo1",'|');
			}
			// With no stored entries, the pack string holds only this level, and the pack totals
			// are this level's score and stars.
			if(_pack.Length == 0)
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameInfo.packInfo1 = string.Empty;
					GameInfo.packInfo1 = GameInfo.packInfo1 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack1 = GameInfo.levelScore;
					GameInfo.starPack1 = GameInfo.levelStar;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
				else
				{
					GameInfo.packInfo1Free = string.Empty;
					GameInfo.packInfo1Free = GameInfo.packInfo1Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack1Free = GameInfo.levelScoreFree;
					GameInfo.starPack1Free = GameInfo.levelStarFree;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
			}
			else
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 유밭버전이 아닌 경우 실행
				{
					// Only indices 0 to Length-2 are read, so the last element of _pack is neither
					// parsed nor carried over. An entry is replaced when the new levelScore is at
					// least the stored one and totalTime is at most the stored time. The new entry
					// stores playedTime. For example, stored "3/5000/2/40" is replaced by 6200
					// points in 35 seconds, but kept at 45 seconds.
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumber)
						{
							if(GameInfo.levelScore >= int.Parse(_split[1]) && GameInfo.totalTime <= float.Parse(_split[3]))	// 이번 레벨의 점수가 기존 데이터보다 높으면 갱신
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								
								_pack[i] = GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							// flag is set on any match, even when the old entry is kept, so the
							// level is not added a second time.
							flag = true;
						}
					}
					// The pack string and both totals are rebuilt from the kept entries, so the
					// totals are sums over levels. For example, entries with 6200 points and 2
					// stars and with 4800 points and 3 stars give scorePack1 11000 and starPack1
					// 5.
					if(flag)		// 이전 패키지에서 방금 플레이한 레벨과 같은 번호가 있는 경우
					{
						GameInfo.packInfo1 = string.Empty;
						GameInfo.scorePack1 = 0;			// 게임센터를 위해서
						GameInfo.starPack1 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo1 = GameInfo.packInfo1 + _pack[i] + "|";
							string[] _split = _pack[i].Split(char.Parse("/"));
							GameInfo.scorePack1 = GameInfo.scorePack1 + int.Parse(_split[1]);			// 게임센터를 위해서
							GameInfo.starPack1 = GameInfo.starPack1 + int.Parse(_split[2]);
						}
					}
					else	// 이전 패키지에 방금 플레이한 레벨과 같은 번호가 없는 경우 추가로 넣어 줌
					{
						// A level not yet in the pack is added at the end after the existing
						// entries have been copied, and its score and stars are added to the
						// totals.
						GameInfo.packInfo1 = string.Empty;
						GameInfo.scorePack1 = 0;			// 게임센터를 위해서
						GameInfo.starPack1 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo1 = GameInfo.packInfo1 + _pack[i] + "|";
							string[] _split = _pack[i].Split(char.Parse("/"));
							GameInfo.scorePack1 = GameInfo.scorePack1 + int.Parse(_split[1]);			// 게임센터를 위해서
							GameInfo.starPack1 = GameInfo.starPack1 + int.Parse(_split[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo1 = GameInfo.packInfo1 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack1 = GameInfo.scorePack1 + GameInfo.levelScore;			// 게임센터를 위해서
						GameInfo.starPack1 = GameInfo.starPack1 + GameInfo.levelStar;
					}
				}
				else			// 유밭버전 실행
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumberFree)
						{
							if(GameInfo.levelScoreFree >= int.Parse(_split[1]) && GameInfo.totalTime <= float.Parse(_split[3]))	// 이번 레벨의 점수가 기존 데이터보다 높으면 갱신
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								
								_pack[i] = GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)		// 이전 패키지에서 방금 플레이한 레벨과 같은 번호가 있는 경우
					{
						GameInfo.packInfo1Free = string.Empty;
						GameInfo.scorePack1Free = 0;		// 게임센터를 위해서
						GameInfo.starPack1Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo1Free = GameInfo.packInfo1Free + _pack[i] + "|";
							string[] _split = _pack[i].Split(char.Parse("/"));
							GameInfo.scorePack1Free = GameInfo.scorePack1Free + int.Parse(_split[1]);		// 게임센터를 위해서
							GameInfo.starPack1Free = GameInfo.starPack1Free + int.Parse(_split[2]);
						}
					}
					else	// 이전 패키지에 방금 플레이한 레벨과 같은 번호가 없는 경우
					{
						GameInfo.packInfo1Free = string.Empty;
						GameInfo.scorePack1Free = 0;		// 게임센터를 위해서
						GameInfo.starPack1Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo1Free = GameInfo.packInfo1Free + _pack[i] + "|";
							string[] _split = _pack[i].Split(char.Parse("/"));
							GameInfo.scorePack1Free = GameInfo.scorePack1Free + int.Parse(_split[1]);		// 게임센터를 위해서
							GameInfo.starPack1Free = GameInfo.starPack1Free + int.Parse(_split[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo1Free = GameInfo.packInfo1Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack1Free = GameInfo.scorePack1Free + GameInfo.levelScoreFree;			// 게임센터를 위해서
						GameInfo.starPack1Free = GameInfo.starPack1Free + GameInfo.levelStarFree;
					}
					
				}
			}
			// Only the record of the active mode is written, using the PlayerPrefsX save method
			// for pack 1.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				PlayerPrefsX.SetPackData1();
			}
			else
			{
				PlayerPrefsX.SetFreePackData1();
			}
			
			// 게임센터 순서
			// 해당 스코어와 별의 수를 등록함.
			// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
			if(GameInfo.gameCenter)
			{
				// The pack total goes to that pack's leaderboard. The achievement thresholds are
				// the same as in PlayerAuthenticated, but here the last else covers every total of
				// 27 or more, so any total at or above 27 reports 100 for all three tiers.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)		// 유밭버전이 아닌 경우 실행
				{
					Debug.Log("classic: " + GameInfo.scorePack1 + ", " + GameInfo.starPack1);
					GameCenterBinding.reportScore(GameInfo.scorePack1,"HDPackScore1");
					float percentComplete = 0;
					if(GameInfo.starPack1 < 15)
					{
						percentComplete = (GameInfo.starPack1/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
						percentComplete = (GameInfo.starPack1/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack1",percentComplete);
						percentComplete = (GameInfo.starPack1/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack1",percentComplete);
					}
					else if(GameInfo.starPack1 >= 15 && GameInfo.starPack1 < 20)
					{
						percentComplete = (GameInfo.starPack1/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
						percentComplete = (GameInfo.starPack1/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack1",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack1",100);
					}
					else if(GameInfo.starPack1 >= 20 && GameInfo.starPack1 < 27)
					{
						percentComplete = (GameInfo.starPack1/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack1",100);
						GameCenterBinding.reportAchievement("BronzePack1",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack1",100);
						GameCenterBinding.reportAchievement("SilverPack1",100);
						GameCenterBinding.reportAchievement("BronzePack1",100);
					}
				}
				else			// 유밭버전 실행
				{
					
					GameCenterBinding.reportScore(GameInfo.scorePack1Free,"HDPackScore1Free");
					float percentComplete = 0;
					if(GameInfo.starPack1Free < 15)
					{
						// The Free ids use the same 27, 20 and 15 star divisors. For example, 9
						// stars give gold 33.33, silver 45 and bronze 60.
						percentComplete = (GameInfo.starPack1Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1Free",percentComplete);
						percentComplete = (GameInfo.starPack1Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack1Free",percentComplete);
						percentComplete = (GameInfo.starPack1Free/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack1Free",percentComplete);
					}
					else if(GameInfo.starPack1Free >= 15 && GameInfo.starPack1Free < 20)
					{
						percentComplete = (GameInfo.starPack1Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1Free",percentComplete);
						percentComplete = (GameInfo.starPack1Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack1Free",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack1Free",100);
					}
					else if(GameInfo.starPack1Free >= 20 && GameInfo.starPack1Free < 27)
					{
						percentComplete = (GameInfo.starPack1Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack1Free",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack1Free",100);
						GameCenterBinding.reportAchievement("BronzePack1Free",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack1Free",100);
						GameCenterBinding.reportAchievement("SilverPack1Free",100);
						GameCenterBinding.reportAchievement("BronzePack1Free",100);
					}
				}
			}
		}
		else if(GameInfo.packNum == 2)
		{
			// Packs 2 to 5 repeat pack 1's steps with their own PlayerPrefs keys, totals,
			// leaderboard ids and achievement ids. Each entry is split once to match the level
			// number and again to read the score and time.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo2",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo2",'|');
			}
			// A pack with no stored record starts from this level alone, and the congratulation
			// flag is set either way.
			if(_pack.Length == 0)
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameInfo.packInfo2 = string.Empty;
					GameInfo.packInfo2 = GameInfo.packInfo2 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack2 = GameInfo.levelScore;																			// Save Score
					GameInfo.starPack2 = GameInfo.levelStar;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
				else
				{
					GameInfo.packInfo2Free = string.Empty;
					GameInfo.packInfo2Free = GameInfo.packInfo2Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack2Free = GameInfo.levelScoreFree;																			// Save Score
					GameInfo.starPack2Free = GameInfo.levelStarFree;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
			}
			else
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumber)
						{
							// _split1 holds the same fields as _split. Field 1 is the stored score
							// and field 3 the stored time compared against totalTime.
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScore >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					// A match keeps the number of entries the same, and only the totals are
					// recomputed from the list, which may have changed.
					if(flag)
					{
						GameInfo.packInfo2 = string.Empty;
						GameInfo.scorePack2 = 0;			// 게임센터를 위해서
						GameInfo.starPack2 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo2 = GameInfo.packInfo2 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack2 = GameInfo.scorePack2 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack2 = GameInfo.starPack2 + int.Parse(_split1[2]);
						}
					}
					else
					{
						// When this is the first time level 10 to 18 is cleared, its entry goes
						// after the existing ones. For example, adding 5000 points and 3 stars to
						// totals of 8000 and 4 gives 13000 and 7.
						GameInfo.packInfo2 = string.Empty;
						GameInfo.scorePack2 = 0;			// 게임센터를 위해서
						GameInfo.starPack2 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo2 = GameInfo.packInfo2 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack2 = GameInfo.scorePack2 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack2 = GameInfo.starPack2 + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo2 = GameInfo.packInfo2 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack2 = GameInfo.scorePack2 + GameInfo.levelScore;			// 게임센터를 위해서
						GameInfo.starPack2 = GameInfo.starPack2 + GameInfo.levelStar;
					}
				}
				else
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumberFree)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScoreFree >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)
					{
						GameInfo.packInfo2Free = string.Empty;
						GameInfo.scorePack2Free = 0;			// 게임센터를 위해서
						GameInfo.starPack2Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo2Free = GameInfo.packInfo2Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack2Free = GameInfo.scorePack2Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack2Free = GameInfo.starPack2Free + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo2Free = string.Empty;
						GameInfo.scorePack2Free = 0;			// 게임센터를 위해서
						GameInfo.starPack2Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo2Free = GameInfo.packInfo2Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack2Free = GameInfo.scorePack2Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack2Free = GameInfo.starPack2Free + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo2Free = GameInfo.packInfo2Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack2Free = GameInfo.scorePack2Free + GameInfo.levelScoreFree;			// 게임센터를 위해서
						GameInfo.starPack2Free = GameInfo.starPack2Free + GameInfo.levelStarFree;
					}
				}
			}
			// As in pack 1, only the active mode's record is saved, this time under pack 2.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				PlayerPrefsX.SetPackData2();
			}
			else
			{
				PlayerPrefsX.SetFreePackData2();
			}
			
			// 게임센터 순서
			// 해당 스코어와 별의 수를 등록함.
			// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
			if(GameInfo.gameCenter)
			{
				// Pack 2 reports to its own leaderboard and its gold, silver and bronze ids. For
				// example, 21 stars give gold 77.78 with silver and bronze at 100.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameCenterBinding.reportScore(GameInfo.scorePack2,"HDPackScore2");
					float percentComplete = 0;
					if(GameInfo.starPack2 < 15)
					{
						percentComplete = (GameInfo.starPack2/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
						percentComplete = (GameInfo.starPack2/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack2",percentComplete);
						percentComplete = (GameInfo.starPack2/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack2",percentComplete);
					}
					else if(GameInfo.starPack2 >= 15 && GameInfo.starPack2 < 20)
					{
						percentComplete = (GameInfo.starPack2/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
						percentComplete = (GameInfo.starPack2/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack2",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack2",100);
					}
					else if(GameInfo.starPack2 >= 20 && GameInfo.starPack2 < 27)
					{
						percentComplete = (GameInfo.starPack2/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack2",100);
						GameCenterBinding.reportAchievement("BronzePack2",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack2",100);
						GameCenterBinding.reportAchievement("SilverPack2",100);
						GameCenterBinding.reportAchievement("BronzePack2",100);
					}
				}
				else
				{
					Debug.Log("free: " + GameInfo.scorePack2Free);
					GameCenterBinding.reportScore(GameInfo.scorePack2Free,"HDPackScore2Free");
					float percentComplete = 0;
					if(GameInfo.starPack2Free < 15)
					{
						percentComplete = (GameInfo.starPack2Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2Free",percentComplete);
						percentComplete = (GameInfo.starPack2Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack2Free",percentComplete);
						percentComplete = (GameInfo.starPack2Free/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack2Free",percentComplete);
					}
					else if(GameInfo.starPack2Free >= 15 && GameInfo.starPack2Free < 20)
					{
						percentComplete = (GameInfo.starPack2Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2Free",percentComplete);
						percentComplete = (GameInfo.starPack2Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack2Free",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack2Free",100);
					}
					else if(GameInfo.starPack2Free >= 20 && GameInfo.starPack2Free < 27)
					{
						percentComplete = (GameInfo.starPack2Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack2Free",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack2Free",100);
						GameCenterBinding.reportAchievement("BronzePack2Free",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack2Free",100);
						GameCenterBinding.reportAchievement("SilverPack2Free",100);
						GameCenterBinding.reportAchievement("BronzePack2Free",100);
					}
				}
			}
		}
		else if(GameInfo.packNum == 3)
		{
			// Pack 3 covers levels 19 to 27 and reads the "PackInfo3" or "FreePackInfo3" record.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo3",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo3",'|');
			}
			if(_pack.Length == 0)
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameInfo.packInfo3 = string.Empty;
					GameInfo.packInfo3 = GameInfo.packInfo3 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack3 = GameInfo.levelScore;																			// Save Score
					GameInfo.starPack3 = GameInfo.levelStar;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시	
				}
				else
				{
					GameInfo.packInfo3Free = string.Empty;
					GameInfo.packInfo3Free = GameInfo.packInfo3Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack3Free = GameInfo.levelScoreFree;																			// Save Score
					GameInfo.starPack3Free = GameInfo.levelStarFree;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시	
				}
			}
			else
			{
				// The level is matched by the first field. If the same level number appears in two
				// entries, each copy is tested and may be replaced.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumber)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScore >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)
					{
						GameInfo.packInfo3 = string.Empty;
						GameInfo.scorePack3 = 0;			// 게임센터를 위해서
						GameInfo.starPack3 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo3 = GameInfo.packInfo3 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack3 = GameInfo.scorePack3 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack3 = GameInfo.starPack3 + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo3 = string.Empty;
						GameInfo.scorePack3 = 0;			// 게임센터를 위해서
						GameInfo.starPack3 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo3 = GameInfo.packInfo3 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack3 = GameInfo.scorePack3 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack3 = GameInfo.starPack3 + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시	
						GameInfo.packInfo3 = GameInfo.packInfo3 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack3 = GameInfo.scorePack3 + GameInfo.levelScore;			// 게임센터를 위해서
						GameInfo.starPack3 = GameInfo.starPack3 + GameInfo.levelStar;
					}
				}
				else
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumberFree)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScoreFree >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)
					{
						GameInfo.packInfo3Free = string.Empty;
						GameInfo.scorePack3Free = 0;			// 게임센터를 위해서
						GameInfo.starPack3Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo3Free = GameInfo.packInfo3Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack3Free = GameInfo.scorePack3Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack3Free = GameInfo.starPack3Free + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo3Free = string.Empty;
						GameInfo.scorePack3Free = 0;			// 게임센터를 위해서
						GameInfo.starPack3Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo3Free = GameInfo.packInfo3Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack3Free = GameInfo.scorePack3Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack3Free = GameInfo.starPack3Free + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo3Free = GameInfo.packInfo3Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack3Free = GameInfo.scorePack3Free + GameInfo.levelScoreFree;			// 게임센터를 위해서
						GameInfo.starPack3Free = GameInfo.starPack3Free + GameInfo.levelStarFree;
					}
				}
			}
			// The save for pack 3 happens whether or not any entry changed.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				PlayerPrefsX.SetPackData3();
			}
			else
			{
				PlayerPrefsX.SetFreePackData3();
			}
			
			// 게임센터 순서
			// 해당 스코어와 별의 수를 등록함.
			// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
			if(GameInfo.gameCenter)
			{
				// With 15 stars in pack 3, gold shows 55.56, silver 75 and bronze 100.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameCenterBinding.reportScore(GameInfo.scorePack3,"HDPackScore3");
					float percentComplete = 0;
					if(GameInfo.starPack3 < 15)
					{
						percentComplete = (GameInfo.starPack3/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
						percentComplete = (GameInfo.starPack3/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack3",percentComplete);
						percentComplete = (GameInfo.starPack3/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack3",percentComplete);
					}
					else if(GameInfo.starPack3 >= 15 && GameInfo.starPack3 < 20)
					{
						percentComplete = (GameInfo.starPack3/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
						percentComplete = (GameInfo.starPack3/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack3",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack3",100);
					}
					else if(GameInfo.starPack3 >= 20 && GameInfo.starPack3 < 27)
					{
						percentComplete = (GameInfo.starPack3/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack3",100);
						GameCenterBinding.reportAchievement("BronzePack3",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack3",100);
						GameCenterBinding.reportAchievement("SilverPack3",100);
						GameCenterBinding.reportAchievement("BronzePack3",100);
					}
				}
				else
				{
					GameCenterBinding.reportScore(GameInfo.scorePack3Free,"HDPackScore3Free");
					float percentComplete = 0;
					if(GameInfo.starPack3Free < 15)
					{
						percentComplete = (GameInfo.starPack3Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3Free",percentComplete);
						percentComplete = (GameInfo.starPack3Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack3Free",percentComplete);
						percentComplete = (GameInfo.starPack3Free/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack3Free",percentComplete);
					}
					else if(GameInfo.starPack3Free >= 15 && GameInfo.starPack3Free < 20)
					{
						percentComplete = (GameInfo.starPack3Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3Free",percentComplete);
						percentComplete = (GameInfo.starPack3Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack3Free",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack3Free",100);
					}
					else if(GameInfo.starPack3Free >= 20 && GameInfo.starPack3Free < 27)
					{
						percentComplete = (GameInfo.starPack3Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack3Free",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack3Free",100);
						GameCenterBinding.reportAchievement("BronzePack3Free",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack3Free",100);
						GameCenterBinding.reportAchievement("SilverPack3Free",100);
						GameCenterBinding.reportAchievement("BronzePack3Free",100);
					}
				}
			}
		}
		else if(GameInfo.packNum == 4)
		{
			// Pack 4 covers levels 28 to 36 and reads the "PackInfo4" or "FreePackInfo4" record.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo4",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo4",'|');
			}
			if(_pack.Length == 0)
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameInfo.packInfo4 = string.Empty;
					GameInfo.packInfo4 = GameInfo.packInfo4 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack4 = GameInfo.levelScore;																			// Save Score
					GameInfo.starPack4 = GameInfo.levelStar;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시	
				}
				else
				{
					GameInfo.packInfo4Free = string.Empty;
					GameInfo.packInfo4Free = GameInfo.packInfo4Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack4Free = GameInfo.levelScoreFree;																			// Save Score
					GameInfo.starPack4Free = GameInfo.levelStarFree;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시	
				}
			}
			else
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					// The test that keeps an entry needs both a score that is not lower and a time
					// that is not longer. A higher score with a slower time keeps the old entry.
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumber)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScore >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								
								_pack[i] = GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					
					if(flag)
					{
						GameInfo.packInfo4 = string.Empty;
						GameInfo.scorePack4 = 0;			// 게임센터를 위해서
						GameInfo.starPack4 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo4 = GameInfo.packInfo4 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack4 = GameInfo.scorePack4 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack4 = GameInfo.starPack4 + int.Parse(_split1[2]);
						}
					}
					else
					{
						// The new entry's time field is playedTime, while the test above reads
						// totalTime.
						GameInfo.packInfo4 = string.Empty;
						GameInfo.scorePack4 = 0;			// 게임센터를 위해서
						GameInfo.starPack4 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo4 = GameInfo.packInfo4 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack4 = GameInfo.scorePack4 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack4 = GameInfo.starPack4 + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo4 = GameInfo.packInfo4 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack4 = GameInfo.scorePack4 + GameInfo.levelScore;			// 게임센터를 위해서
						GameInfo.starPack4 = GameInfo.starPack4 + GameInfo.levelStar;
					}
				}
				else
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumberFree)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScoreFree >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								
								_pack[i] = GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					
					if(flag)
					{
						GameInfo.packInfo4Free = string.Empty;
						GameInfo.scorePack4Free = 0;			// 게임센터를 위해서
						GameInfo.starPack4Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo4Free = GameInfo.packInfo4Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack4Free = GameInfo.scorePack4Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack4Free = GameInfo.starPack4Free + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo4Free = string.Empty;
						GameInfo.scorePack4Free = 0;			// 게임센터를 위해서
						GameInfo.starPack4Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo4Free = GameInfo.packInfo4Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack4Free = GameInfo.scorePack4Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack4Free = GameInfo.starPack4Free + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo4Free = GameInfo.packInfo4Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack4Free = GameInfo.scorePack4Free + GameInfo.levelScoreFree;			// 게임센터를 위해서
						GameInfo.starPack4Free = GameInfo.starPack4Free + GameInfo.levelStarFree;
					}
				}
			}
			// Only the active mode's pack 4 record is written here.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				PlayerPrefsX.SetPackData4();
			}
			else
			{
				PlayerPrefsX.SetFreePackData4();
			}
			
			// 게임센터 순서
			// 해당 스코어와 별의 수를 등록함.
			// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
			if(GameInfo.gameCenter)
			{
				// Pack 4 totals go to the "HDPackScore4" leaderboard or its Free counterpart.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameCenterBinding.reportScore(GameInfo.scorePack4,"HDPackScore4");
					float percentComplete = 0;
					if(GameInfo.starPack4 < 15)
					{
						percentComplete = (GameInfo.starPack4/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
						percentComplete = (GameInfo.starPack4/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack4",percentComplete);
						percentComplete = (GameInfo.starPack4/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack4",percentComplete);
					}
					else if(GameInfo.starPack4 >= 15 && GameInfo.starPack4 < 20)
					{
						percentComplete = (GameInfo.starPack4/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
						percentComplete = (GameInfo.starPack4/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack4",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack4",100);
					}
					else if(GameInfo.starPack4 >= 20 && GameInfo.starPack4 < 27)
					{
						percentComplete = (GameInfo.starPack4/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack4",100);
						GameCenterBinding.reportAchievement("BronzePack4",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack4",100);
						GameCenterBinding.reportAchievement("SilverPack4",100);
						GameCenterBinding.reportAchievement("BronzePack4",100);
					}
				}
				else
				{
					GameCenterBinding.reportScore(GameInfo.scorePack4Free,"HDPackScore4Free");
					float percentComplete = 0;
					if(GameInfo.starPack4Free < 15)
					{
						percentComplete = (GameInfo.starPack4Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4Free",percentComplete);
						percentComplete = (GameInfo.starPack4Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack4Free",percentComplete);
						percentComplete = (GameInfo.starPack4Free/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack4Free",percentComplete);
					}
					else if(GameInfo.starPack4Free >= 15 && GameInfo.starPack4Free < 20)
					{
						percentComplete = (GameInfo.starPack4Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4Free",percentComplete);
						percentComplete = (GameInfo.starPack4Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack4Free",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack4Free",100);
					}
					else if(GameInfo.starPack4Free >= 20 && GameInfo.starPack4Free < 27)
					{
						percentComplete = (GameInfo.starPack4Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack4Free",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack4Free",100);
						GameCenterBinding.reportAchievement("BronzePack4Free",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack4Free",100);
						GameCenterBinding.reportAchievement("SilverPack4Free",100);
						GameCenterBinding.reportAchievement("BronzePack4Free",100);
					}
				}
			}
		}
		else if(GameInfo.packNum == 5)
		{
			// Pack 5 covers levels 37 to 45 and reads the "PackInfo5" or "FreePackInfo5" record. A
			// packNum outside 1 to 5 skips all pack handling and goes straight to the totals
			// below.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				_pack = PlayerPrefsX.GetStringArray("PackInfo5",'|');
			}
			else
			{
				_pack = PlayerPrefsX.GetStringArray("FreePackInfo5",'|');
			}
			// A first clear in pack 5 writes a single entry, and its score and stars become the
			// pack totals.
			if(_pack.Length == 0)
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameInfo.packInfo5 = string.Empty;
					GameInfo.packInfo5 = GameInfo.packInfo5 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack5 = GameInfo.levelScore;																			// Save Score
					GameInfo.starPack5 = GameInfo.levelStar;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
				else
				{
					GameInfo.packInfo5Free = string.Empty;
					GameInfo.packInfo5Free = GameInfo.packInfo5Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
					GameInfo.scorePack5Free = GameInfo.levelScoreFree;																			// Save Score
					GameInfo.starPack5Free = GameInfo.levelStarFree;
					GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
				}
			}
			else
			{
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					// The matching loop for pack 5 works like the others and also stops one
					// element before the end of _pack.
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumber)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScore >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)
					{
						GameInfo.packInfo5 = string.Empty;
						GameInfo.scorePack5 = 0;			// 게임센터를 위해서
						GameInfo.starPack5 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo5 = GameInfo.packInfo5 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack5 = GameInfo.scorePack5 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack5 = GameInfo.starPack5 + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo5 = string.Empty;
						GameInfo.scorePack5 = 0;			// 게임센터를 위해서
						GameInfo.starPack5 = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo5 = GameInfo.packInfo5 + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack5 = GameInfo.scorePack5 + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack5 = GameInfo.starPack5 + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo5 = GameInfo.packInfo5 + GameInfo.levelNumber.ToString() + "/" + GameInfo.levelScore.ToString() + "/" + GameInfo.levelStar.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack5 = GameInfo.scorePack5 + GameInfo.levelScore;			// 게임센터를 위해서
						GameInfo.starPack5 = GameInfo.starPack5 + GameInfo.levelStar;
					}
				}
				else
				{
					for(int i=0; i<_pack.Length-1; i++)
					{
						string[] _split = _pack[i].Split(char.Parse("/"));
						if(int.Parse(_split[0]) == GameInfo.levelNumberFree)
						{
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							if(GameInfo.levelScoreFree >= int.Parse(_split1[1]) && GameInfo.totalTime <= float.Parse(_split1[3]))
							{
								GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
								_pack[i] = GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString();
							}
							flag = true;
						}
					}
					if(flag)
					{
						GameInfo.packInfo5Free = string.Empty;
						GameInfo.scorePack5Free = 0;			// 게임센터를 위해서
						GameInfo.starPack5Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo5Free = GameInfo.packInfo5Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack5Free = GameInfo.scorePack5Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack5Free = GameInfo.starPack5Free + int.Parse(_split1[2]);
						}
					}
					else
					{
						GameInfo.packInfo5Free = string.Empty;
						GameInfo.scorePack5Free = 0;			// 게임센터를 위해서
						GameInfo.starPack5Free = 0;
						for(int i=0; i<_pack.Length-1; i++)
						{
							GameInfo.packInfo5Free = GameInfo.packInfo5Free + _pack[i] + "|";
							string[] _split1 = _pack[i].Split(new char[]{"/"[0]});
							GameInfo.scorePack5Free = GameInfo.scorePack5Free + int.Parse(_split1[1]);			// 게임센터를 위해서
							GameInfo.starPack5Free = GameInfo.starPack5Free + int.Parse(_split1[2]);
						}
						GameInfo.showCongraturation = true;		// 최고 점수 갱신했음 게임센타에 표시
						GameInfo.packInfo5Free = GameInfo.packInfo5Free + GameInfo.levelNumberFree.ToString() + "/" + GameInfo.levelScoreFree.ToString() + "/" + GameInfo.levelStarFree.ToString() + "/" + GameInfo.playedTime.ToString() + "|";
						GameInfo.scorePack5Free = GameInfo.scorePack5Free + GameInfo.levelScoreFree;			// 게임센터를 위해서
						GameInfo.starPack5Free = GameInfo.starPack5Free + GameInfo.levelStarFree;
					}
				}
			}
			// Only the active mode's pack 5 record is written here.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			{
				PlayerPrefsX.SetPackData5();
			}
			else
			{
				PlayerPrefsX.SetFreePackData5();
			}
			
			// 게임센터 순서
			// 해당 스코어와 별의 수를 등록함.
			// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
			if(GameInfo.gameCenter)
			{
				// With 27 stars or more in pack 5, all three achievements report 100.
				if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				{
					GameCenterBinding.reportScore(GameInfo.scorePack5,"HDPackScore5");
					float percentComplete = 0;
					if(GameInfo.starPack5 < 15)
					{
						percentComplete = (GameInfo.starPack5/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
						percentComplete = (GameInfo.starPack5/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack5",percentComplete);
						percentComplete = (GameInfo.starPack5/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack5",percentComplete);
					}
					else if(GameInfo.starPack5 >= 15 && GameInfo.starPack5 < 20)
					{
						percentComplete = (GameInfo.starPack5/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
						percentComplete = (GameInfo.starPack5/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack5",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack5",100);
					}
					else if(GameInfo.starPack5 >= 20 && GameInfo.starPack5 < 27)
					{
						percentComplete = (GameInfo.starPack5/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack5",100);
						GameCenterBinding.reportAchievement("BronzePack5",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack5",100);
						GameCenterBinding.reportAchievement("SilverPack5",100);
						GameCenterBinding.reportAchievement("BronzePack5",100);
					}
				}
				else
				{
					GameCenterBinding.reportScore(GameInfo.scorePack5Free,"HDPackScore5Free");
					float percentComplete = 0;
					if(GameInfo.starPack5Free < 15)
					{
						percentComplete = (GameInfo.starPack5Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5Free",percentComplete);
						percentComplete = (GameInfo.starPack5Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack5Free",percentComplete);
						percentComplete = (GameInfo.starPack5Free/15f)*100f;
						GameCenterBinding.reportAchievement("BronzePack5Free",percentComplete);
					}
					else if(GameInfo.starPack5Free >= 15 && GameInfo.starPack5Free < 20)
					{
						percentComplete = (GameInfo.starPack5Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5Free",percentComplete);
						percentComplete = (GameInfo.starPack5Free/20f)*100f;
						GameCenterBinding.reportAchievement("SilverPack5Free",percentComplete);
						GameCenterBinding.reportAchievement("BronzePack5Free",100);
					}
					else if(GameInfo.starPack5Free >= 20 && GameInfo.starPack5Free < 27)
					{
						percentComplete = (GameInfo.starPack5Free/27f)*100f;
						GameCenterBinding.reportAchievement("GoldPack5Free",percentComplete);
						GameCenterBinding.reportAchievement("SilverPack5Free",100);
						GameCenterBinding.reportAchievement("BronzePack5Free",100);
					}
					else
					{
						GameCenterBinding.reportAchievement("GoldPack5Free",100);
						GameCenterBinding.reportAchievement("SilverPack5Free",100);
						GameCenterBinding.reportAchievement("BronzePack5Free",100);
					}
				}
			}
		}
		
		
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
		{
			// The best total is the sum of the five pack totals. For example, packs at 11000,
			// 9000, 0, 0 and 0 give 20000.
			GameInfo.bestPoint = GameInfo.scorePack1 + GameInfo.scorePack2 + GameInfo.scorePack3 + GameInfo.scorePack4 + GameInfo.scorePack5;
			PlayerPrefsX.SetGameData();
			// The package string uses the "score_star/" format that Start parses at launch. Its
			// five parts follow pack order 1 to 5.
			GameInfo.package = GameInfo.scorePack1.ToString() + "_" + GameInfo.starPack1.ToString() + "/" + GameInfo.scorePack2.ToString() + "_" + GameInfo.starPack2.ToString() + "/" + GameInfo.scorePack3.ToString() + "_" + GameInfo.starPack3.ToString() + "/" + GameInfo.scorePack4.ToString() + "_" + GameInfo.starPack4.ToString() + "/" + GameInfo.scorePack5.ToString() + "_" + GameInfo.starPack5.ToString() + "/";
			PlayerPrefsX.SetPackageData();
		}
		else
		{
			GameInfo.bestPointFree = GameInfo.scorePack1Free + GameInfo.scorePack2Free + GameInfo.scorePack3Free + GameInfo.scorePack4Free + GameInfo.scorePack5Free;
			PlayerPrefsX.SetFreeGameData();
			GameInfo.packageFree = GameInfo.scorePack1Free.ToString() + "_" + GameInfo.starPack1Free.ToString() + "/" + GameInfo.scorePack2Free.ToString() + "_" + GameInfo.starPack2Free.ToString() + "/" + GameInfo.scorePack3Free.ToString() + "_" + GameInfo.starPack3Free.ToString() + "/" + GameInfo.scorePack4Free.ToString() + "_" + GameInfo.starPack4Free.ToString() + "/" + GameInfo.scorePack5Free.ToString() + "_" + GameInfo.starPack5Free.ToString() + "/";
			PlayerPrefsX.SetFreePackageData();
		}
		// Total Point
		// 해당 스코어를 등록함.
		// APPStore에서 별의 수보고 metalic color를 게임센터에 표시
		if(GameInfo.gameCenter)
		{
			// The total score goes to the overall leaderboard of the active mode, and only when
			// signed in.
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)		
			{
				GameCenterBinding.reportScore(GameInfo.bestPoint,"HDTotalScore");
			}
			else
			{
				Debug.Log("best: " + GameInfo.bestPointFree);
				GameCenterBinding.reportScore(GameInfo.bestPointFree,"HDTotalScoreFree");
			}
		}
		
		// The completed screen and the teardown come from the coroutine, one second later.
		StartCoroutine(NextLevelTiming());
	}
	

	/// <summary>
	/// After one second it shows the level-completed prefab and the ad view, and sets destroyAll
	/// for the next GenerateBall. It then clears balls, items, garbage, level objects and the rope
	/// and unloads unused assets. The game UI is kept, so a later Ready reuses it unless CleanGame
	/// ran first.
	/// </summary>
	IEnumerator NextLevelTiming()
	{
		yield return new WaitForSeconds(1f);
		instantiatedCompleted = Instantiate(levelCompleted) as GameObject;
		TapJoy.CallStatic("SetAdViewEnable",true);
		GameInfo.destroyAll = true;

		GameObject[] goBall = GameObject.FindGameObjectsWithTag("ball");
		foreach(GameObject obj in goBall)
		{
			// ClearBall runs on each ball before Destroy, so the ball's own teardown finishes
			// while the object still exists.
			obj.GetComponent<Ball>().ClearBall();
			Destroy(obj);
		}
		GameObject[] goItem = GameObject.FindGameObjectsWithTag("item");
		foreach(GameObject obj in goItem)
		{
			Destroy(obj);
		}
		GameObject[] goGarbage = GameObject.FindGameObjectsWithTag("garbage");
		foreach(GameObject obj in goGarbage)
		{
			Destroy(obj);
		}
		
		if(instantiatedBasicLevel != null)
			Destroy(instantiatedBasicLevel);
		
		if(instantiatedBlock != null)
			Destroy(instantiatedBlock);
		if(instantiatedLevel != null)
			Destroy(instantiatedLevel);
		if(instantiatedRope != null)
			Destroy(instantiatedRope);
		
		
		// This runs after the destroys in the same frame, once the references to the level prefabs
		// are gone.
		Resources.UnloadUnusedAssets();		// 파일 버리고
	}
	
	// 부술 블록 생성해 준다.
	public void GenerateItem(Vector3 pos, string str)
	{
		// idx starts at 0, so an unmatched name such as "Bigger" spawns items[0].
		int idx = 0;
		switch(str)
		{
		case "BigBall":
			idx = 0;
			break;
		case "Torpedo":
			idx = 1;
			break;
		case "Gun":
			idx = 2;
			break;
		case "Heart":
			idx = 3;
			break;
		case "Longer":
			idx = 4;
			break;
		case "ManyBall":
			idx = 5;
			break;
		case "ProtectLine":
			idx = 6;
			break;
		case "Question":
			idx = 7;
			break;
		case "Shorter":
			idx = 8;
			break;
		case "Slower":
			idx = 9;
			break;
		case "Faster":
			idx = 10;
			break;
		}
		
		
		GameObject obj = Instantiate(items[idx]) as GameObject;
		// The item keeps the x and z of the block it came from, and its height is fixed at 0.5.
		obj.transform.position = new Vector3(pos.x,0.5f,pos.z);
	
	}
	
	public void CreateSpark(Vector3 pos)
	{
		instantiatedSpark = Instantiate(spark) as GameObject;
		// The spark is placed at height 0.1 at the given x and z. The field is overwritten on each
		// call, and nothing here destroys the spark.
		instantiatedSpark.transform.position = new Vector3(pos.x,0.1f,pos.z);
	}
	
	
	public void BlockExploded(Vector3 pos)
	{
		// Effect index 2 belongs to AudioControl.
		_audio.PlayEffect(2);
	}
	
	/// <summary>
	/// Applies a picked-up item. The size and speed items start 7-second timers, "Multi" adds two
	/// balls, "Protect" creates the shield once and restarts its timer, and "Life" adds a life with
	/// no upper limit. Any other name does nothing.
	/// </summary>
	public void EatItem(string str)
	{
		switch(str)
		{
		case "Bigger":
			GameInfo.ballBig = true;
			isBig = true;
			bigTime = 0;
			break;
		// "Faster" and "Slower" cancel each other. Taking one clears the other's flag and timer,
		// so the two are never active together.
		case "Faster":
			GameInfo.ballSlower = false;
			GameInfo.ballFaster = true;
			isSlow = false;
			slowTime = 0;
			
			isFast = true;
			fastTime = 0;
			break;
		case "Slower":
			GameInfo.ballFaster = false;
			GameInfo.ballSlower = true;
			isFast = false;
			fastTime = 0;
			
			isSlow = true;
			slowTime = 0;
			break;
		case "Multi":
			CreateBonusBall();
			break;
		// A shield that is still alive is reused. Only the timer goes back to 0, which gives a new
		// 7 seconds.
		case "Protect":
			if(instantiatedBallProtect == null)
			{
				instantiatedBallProtect = Instantiate(ballProtect) as GameObject;
			}
			
			lineProtect = true;
			lineProtectTime = 0;
			
			GameInfo.lineProtect = true;
			break;
		case "Life":
			if(GameInfo.gameMode == GameInfo.MODE_MAIN)
				GameInfo.life++;
			else
				GameInfo.lifeFree++;
			
			// The life display is refreshed from the new count. It needs the UI controller cached
			// by Ready.
			guc.LifeControl();
			break;
		}
	}
	
	/// <summary>
	/// Adds two balls, but only while the state is play. They start at the first ball found or, if
	/// none is found, at (0,0,-12). Both move 20 units per second along z, one drifting left and
	/// one right at 2 along x.
	/// </summary>
	void CreateBonusBall()
	{
		if(GameInfo.gameState == GameInfo.GameStates.play)			// 플레이 중에서만 나타나게
		{
			GameObject ball = GameObject.FindWithTag("ball");
			if(ball != null)
			{
				Vector3 pos = ball.transform.position;
				for(int i=0; i<2; i++)
				{
					// The count grows by 2 for each Multi item, so DieBall waits until all balls
					// are gone. For example, one ball plus one Multi gives 3.
					GameInfo.ballCount++;
					GameObject objBall = Instantiate(ballPrefab) as GameObject;
					if(i == 0)
					{
						objBall.transform.position = new Vector3(pos.x,0,pos.z);
						objBall.rigidbody.velocity = new Vector3(-2,0,20);
					}
					else
					{
						objBall.transform.position = new Vector3(pos.x,0,pos.z);
						objBall.rigidbody.velocity = new Vector3(2,0,20);
					}
				}
			}
			else
			{
				for(int i=0; i<2; i++)
				{
					GameInfo.ballCount++;
					GameObject objBall = Instantiate(ballPrefab) as GameObject;
					if(i == 0)
					{
						objBall.transform.position = new Vector3(0,0,-12);
						objBall.rigidbody.velocity = new Vector3(-2,0,20);
					}
					else
					{
						objBall.transform.position = new Vector3(0,0,-12);
						objBall.rigidbody.velocity = new Vector3(2,0,20);
					}
				}
			}
		}
	}
	
	public void CreateRndItem(string str)
	{
		StartCoroutine(TimingCreateRndItem(str));
	}
	
	IEnumerator TimingCreateRndItem(string str)
	{
		// When a random item already exists, the new one waits 0.3 seconds. The old one is not
		// destroyed here, and the field then points to the newer object.
		if(instantiatedRandomItem != null)
		{
			yield return new WaitForSeconds(0.3f);
		}
		
		instantiatedRandomItem = Instantiate(randomItem) as GameObject;
		// rndStr is assigned after Instantiate has returned. The component's Awake has already run
		// by then, but its Start will see the value.
		instantiatedRandomItem.GetComponent<RandomItemControl>().rndStr = str;
	}
	
	public void LevelFinish(Vector3 pos)
	{
		// _level is cached by GenerateBall, so this needs at least one GenerateBall since the
		// scene loaded.
		_level.LevelFinish();
	}
	
	public void MinusLife()
	{
		// Nothing stops the count at zero. Calling this at 0 gives -1, and then the next loss in
		// DieBall, whose test needs more than 1, ends the game.
		if(GameInfo.gameMode == GameInfo.MODE_MAIN)
			GameInfo.life--;
		else
			GameInfo.lifeFree--;
		
		guc.LifeControl();
	}
	
	public void GenerateGarbage(Vector3 pos, string str)
	{
		// Each name maps to a fixed garbages index from 0 for "Tire" to 7 for "TrashBag". An
		// unknown name spawns nothing, and every piece appears at height 0.5.
		switch(str)
		{
		case "Small":
			// Random.Range with integer bounds never returns the upper bound, so the index runs
			// from 0 to Length-1. An empty garbageSmall array makes the index 0 fail.
			GameObject obj1 = Instantiate(garbageSmall[Random.Range(0,garbageSmall.Length)]) as GameObject;
			obj1.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "Tire":
			GameObject obj2 = Instantiate(garbages[0]) as GameObject;
			obj2.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "Weights":
			GameObject obj3 = Instantiate(garbages[1]) as GameObject;
			obj3.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "TV":
			GameObject obj4 = Instantiate(garbages[2]) as GameObject;
			obj4.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "Refrigerator":
			GameObject obj5 = Instantiate(garbages[3]) as GameObject;
			obj5.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "Drum":
			GameObject obj6 = Instantiate(garbages[4]) as GameObject;
			obj6.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "Bicycle":
			GameObject obj7 = Instantiate(garbages[5]) as GameObject;
			obj7.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "TrashCan":
			GameObject obj8 = Instantiate(garbages[6]) as GameObject;
			obj8.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		case "TrashBag":
			GameObject obj9 = Instantiate(garbages[7]) as GameObject;
			obj9.transform.position = new Vector3(pos.x,0.5f,pos.z);
			break;
		}
	}
}
