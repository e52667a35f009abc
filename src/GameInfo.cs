/*
 * Holds static state shared by every scene and script: game mode, screen type, pack and level,
 * scores, lives, game state, power-up flags and the default speed band. Ball reads the power-up
 * flags, packNum and speed band every frame, while GameUIController and GameOverControl pick the
 * main-mode or Free twin of life, level and score by comparing gameMode with MODE_MAIN. Most
 * main-mode values have a Free twin, and the nested [Serializable] classes are plain holders that
 * mirror these fields or wrap single strings. Because everything here is static, the values live
 * on whether or not any instance of the component exists.
 */
using UnityEngine;

using System;
using System.Runtime.Serialization.Formatters.Binary;

public class GameInfo : MonoBehaviour
{
	/// <summary>
	/// Ball lets a WallBottom hit end the ball only in play; GameUIController switches to pause and
	/// notes when the pause came from ready.
	/// </summary>
	public enum GameStates{none, ready, start, play, playStop, pause, finish};
	
	// for test
	public static bool test = false;

	/// <summary>
	/// Takes one of the screen constants below; Ball.Start turns it into the x wrap limits.
	/// </summary>
	public static int screenType = 0;
	/// <summary>
	/// Shown code only checks for MODE_MAIN, so any other value takes the Free branch.
	/// </summary>
	public static int gameMode = 0; // 0 : normal, 1 : free
	public static bool isiPad = false;
	public static bool oldGeneration = false;

	public static int star = 0;
	public static float totalTime = 0;
	public static bool showCongraturation;
	public static int menuGubun;
	public static bool showHelpBtn = false;
	public static bool gameCompleted = false;
	public static bool sleepMenuPoly = false;
	public static bool clickGameCenter = false;
	
	/// <summary>
	/// Ball sets its faster bands for packs 1, 2, 3 and 4 or above, and its short boost for packs 1
	/// to 5.
	/// </summary>
	public static int packNum = 1;
	public static int levelNum = 1;
	public static int playLevel = 1;
	public static int playLevelFree = 1;
	
	public static bool checkButton = true;
	
	public static bool readyPause = false;
	public static bool waitForPay = false;
	public static bool gameCenter = false;

	public static int score = 0;
	public static int scoreFree = 0;
	public static int level = 0;
	public static int totalScore = 0;
	public static int limitLevel = 9;

	/// <summary>
	/// Power-up flags that Ball checks every frame; lineProtect keeps the ball alive at WallBottom.
	/// </summary>
	public static bool lineProtect = false;
	public static bool destroyAll = false;
	public static bool ballBig = false;
	public static bool ballFaster = false;
	public static bool ballSlower = false;
	public static bool forBuyBtn = true;
	public static bool forMainBtn = true;

	/// <summary>
	/// Must be true for Escape to open the pause screen; opening it sets this to false.
	/// </summary>
	public static bool clickEscape = true;
	/// <summary>
	/// Set when the game is paused; while true, the corner tap does not pause again and F does not
	/// toggle audio.
	/// </summary>
	public static bool isPause = false;
	public static bool canDestroy = false;

	public static GameStates gameState = GameStates.none;

	/// <summary>
	/// Screen types, the values of screenType and the indexes of the per-screen layouts.
	/// </summary>
	public const int UIPad = 0, UIIPad = 1, UIIPhone5 = 2, UIIPhone4 = 3, ADPad = 4, ADIPad = 5, ADIPhone5 = 6, ADIPhone4 = 7;
	/// <summary>
	/// The classic gameMode.
	/// </summary>
	public const int MODE_MAIN = 0;
	/// <summary>
	/// MenuController.ChangeMenu index of the pack picker.
	/// </summary>
	public const int SELECT_PACK = 2;
	public static bool quitEscape = false;

	/// <summary>
	/// GameUIController.LifeControl shows icons for values 0 to 4; any other value leaves the icons
	/// as they were.
	/// </summary>
	public static int life = 3; 
	public static int lifeFree = 3;
	/// <summary>
	/// Ball gives itself a launch velocity only when this is 1.
	/// </summary>
	public static int ballCount = 1;
	/// <summary>
	/// Ball clears this on its first rope contact, so later contacts get no reaction until it is
	/// set back to true.
	/// </summary>
	public static bool ballCollider = true;
	public static bool isAudioOn = true;
	
	public static int initLife = 1;
	/// <summary>
	/// The speed band Ball falls back to when no speed flag is set; the ints become floats there.
	/// </summary>
	public static int maxVelocity = 16;
	public static int minVelocity = 15;

	//for currentData
	public static int bestPoint = 0; 
	public static int currentPoint = 0;
	public static int lifeInfo;
	public static int levelInfo = 0; 
	public static int maxLevel = 0; 
	public static int isKeepPlay = 0; 
	
	//for currentFreeData
	public static int bestPointFree = 0; 
	public static int currentPointFree = 0;
	public static int lifeInfoFree;
	public static int levelInfoFree = 0; 
	public static int maxLevelFree = 0; 
	public static int isKeepPlayFree = 0; 
	
	
	public static string playerName = "JANE DOE";
	
	/// <summary>
	/// Snapshots of the Free and main-mode fields above, in the shapes of the nested classes.
	/// </summary>
	public static GameFreeData _dataFree;
	public static GameData _data;
	
	public static string package;
	public static PackInfoData _packInfo;
	public static string packageFree;
	public static PackInfoFreeData _packInfoFree;
	
	public static int scorePack1 = 0, scorePack2 = 0, scorePack3 = 0, scorePack4 = 0, scorePack5 = 0;
	public static int starPack1 = 0, starPack2 = 0, starPack3 = 0, starPack4 = 0, starPack5 = 0;
	public static int scorePack1Free = 0, scorePack2Free = 0, scorePack3Free = 0, scorePack4Free = 0, scorePack5Free = 0;
	public static int starPack1Free = 0, starPack2Free = 0, starPack3Free = 0, starPack4Free = 0, starPack5Free = 0;
	
	public static int levelNumber = 0;
	public static int levelScore = 0;
	public static int levelStar = 0;

	public static int levelNumberFree = 0;
	public static int levelScoreFree = 0;
	public static int levelStarFree = 0;

	public static float playedTime = 0;

	
	/// <summary>
	/// Same fields as the static Free set, plus a player name.
	/// </summary>
	[Serializable]
	public class GameFreeData
	{
		public string playerNameFree;
		
		public int bestPointFree;
		public int currentPointFree;
		public int lifeInfoFree;
		public int levelInfoFree;
		public int maxLevelFree;
		public int isKeepPlayFree;
	}
	
	[Serializable]
	public class GameData
	{ 
		public string playerName;
		
		public int bestPoint;
		public int currentPoint;
		public int lifeInfo;
		public int levelInfo;
		public int maxLevel;
		public int isKeepPlay;
	}

	/// <summary>
	/// Wraps one string in a serializable class; PackInfoFreeData and the PackData classes below
	/// follow the same shape.
	/// </summary>
	[Serializable]
	public class PackInfoData
	{ 
		public string package;
	}
	
	[Serializable]
	public class PackInfoFreeData
	{ 
		public string packageFree;
	}

	/// <summary>
	/// Each pack string is paired with a wrapper object of the matching class.
	/// </summary>
	public static string packInfo1;
	public static PackData1 _pack1;

	public static string packInfo2;
	public static PackData2 _pack2;
	
	public static string packInfo3;
	public static PackData3 _pack3;
	
	public static string packInfo4;
	public static PackData4 _pack4;
	
	public static string packInfo5;
	public static PackData5 _pack5;
	
	public static string packInfo1Free;
	public static PackData1Free _pack1Free;
	
	public static string packInfo2Free;
	public static PackData2Free _pack2Free;
	
	public static string packInfo3Free;
	public static PackData3Free _pack3Free;
	
	public static string packInfo4Free;
	public static PackData4Free _pack4Free;
	
	public static string packInfo5Free;
	public static PackData5Free _pack5Free;
	
	[Serializable]
	public class PackData1
	{ 
		public string packInfo1;
	}

	[Serializable]
	public class PackData2
	{ 
		public string packInfo2;
	}
	
	[Serializable]
	public class PackData3
	{ 
		public string packInfo3;
	}
	
	[Serializable]
	public class PackData4
	{ 
		public string packInfo4;
	}
	
	[Serializable]
	public class PackData5
	{ 
		public string packInfo5;
	}
	
	[Serializable]
	public class PackData1Free
	{ 
		public string packInfo1Free;
	}
	
	[Serializable]
	public class PackData2Free
	{ 
		public string packInfo2Free;
	}
	
	[Serializable]
	public class PackData3Free
	{ 
		public string packInfo3Free;
	}
	
	[Serializable]
	public class PackData4Free
	{ 
		public string packInfo4Free;
	}
	
	[Serializable]
	public class PackData5Free
	{ 
		public string packInfo5Free;
	}
}
