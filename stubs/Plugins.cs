// Stand-ins for the game's plug-ins (not the plug-ins): SpriteManager 2's PackedSprite, and the
// Game Center plug-in, whose service is not rebuilt: a local player who is signed in when asked;
// what it is asked to show or report is printed.
using System;
using UnityEngine;

/// <summary>A named frame animation; it only counts frames, nothing is drawn.</summary>
[Serializable]
public class TextureAnim
{
	public enum ANIM_END_ACTION { Do_Nothing, Revert_To_Static, Play_Default_Anim, Hide, Deactivate, Destroy }
	public string name;
	public int frameCount = 1;
	public float framerate = 15;
	/// <summary>0 plays once, -1 loops for ever.</summary>
	public int loopCycles;
	public ANIM_END_ACTION onAnimEnd;
}

public class PackedSprite : MonoBehaviour
{
	public TextureAnim[] textureAnimations = new TextureAnim[0];
	public bool playAnimOnStart;
	public int defaultAnim;
	TextureAnim current;
	float clock;
	int cycles;
	bool paused;

	void Start()
	{
		if (playAnimOnStart) PlayAnim(defaultAnim);
	}

	public void PlayAnim(int index)
	{
		if (index < 0 || index >= textureAnimations.Length) return;
		current = textureAnimations[index];
		clock = 0;
		cycles = 0;
		paused = false;
	}
	public void PlayAnim(string animName)
	{
		PlayAnim(Array.FindIndex(textureAnimations, a => a.name == animName));
	}
	public void StopAnim() { current = null; }
	public void PauseAnim() { paused = true; }
	public void UnpauseAnim() { paused = false; }

	void Update()
	{
		if (current == null || paused || current.framerate <= 0) return;
		clock += Time.deltaTime;
		if (clock * current.framerate < current.frameCount) return;
		clock = 0;
		if (current.loopCycles < 0 || ++cycles <= current.loopCycles) return;
		TextureAnim ended = current;
		current = null;
		if (ended.onAnimEnd == TextureAnim.ANIM_END_ACTION.Destroy) Destroy(gameObject);
		else if (ended.onAnimEnd == TextureAnim.ANIM_END_ACTION.Deactivate) gameObject.active = false;
	}
}

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public static class GameCenterManager
{
	/// <summary>Raised when the local player has signed in.</summary>
	public static event Action playerAuthenticated;
	internal static void RaiseAuthenticated() { if (playerAuthenticated != null) playerAuthenticated(); }
	/// <summary>Forgets every handler, for a new run.</summary>
	public static void Reset() { playerAuthenticated = null; }
}

public static class GameCenterBinding
{
	public static void authenticateLocalPlayer()
	{
		Runtime.Print("GameCenter: local player signed in");
		GameCenterManager.RaiseAuthenticated();
	}
	public static void reportScore(long score, string leaderboardId) { Runtime.Print("GameCenter: reportScore " + score + " " + leaderboardId); }
	public static void reportAchievement(string achievementId, float percentComplete) { Runtime.Print("GameCenter: reportAchievement " + achievementId + " " + percentComplete); }
	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope scope) { Runtime.Print("GameCenter: showLeaderboard " + scope); }
	public static void showAchievements() { Runtime.Print("GameCenter: showAchievements"); }
}
