/*
 * Drives the menus through the Game harness. Each test taps named buttons or screen fractions,
 * advances time with waits, then checks which objects exist, what GameInfo and PlayerPrefs hold
 * and what the host printed. Each Game sits in a using block, so its Dispose restores console
 * output and fails the test if the engine recorded any error.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Launch_ShowsTheSplashThenTheMainMenuWithTheAdBanner()
	{
		using (Game g = new Game())
		{
			g.Do("wait 0.1");
			Assert.True(Game.Live("News(Clone)"));
			// By 3.3 s in total the 3.1 s splash has ended, so its object is gone and the main
			// menu stands.
			g.Do("wait 3.2");
			Assert.False(Game.Live("News(Clone)"));
			Assert.True(Game.Live("B_Play"));
			// The 480 by 800 screen that Game gives Player counts as UIPad.
			Assert.Equal(GameInfo.UIPad, GameInfo.screenType);
			Assert.Contains("SetAdViewEnable(True)", g.Log());
		}
	}

	[Fact]
	public void MainMenu_PlayOpensModeSelectAndTheBackKeyQuits()
	{
		using (Game g = new Game())
		{
			g.Menu().Do("tap B_Play", "wait 0.2");
			// At 0.2 s after the press the mode buttons are not there yet; by 0.7 s they are, and
			// the main menu is gone.
			Assert.False(Game.Live("ClassicMode"));
			g.Do("wait 0.5");
			Assert.True(Game.Live("ClassicMode"));
			Assert.False(Game.Live("MainMenu(Clone)"));
			// BackBtn returns to the main menu, where Escape ends the run and sets Quit.
			g.Do("tap BackBtn", "wait 1", "key Escape");
			Assert.True(g.P.Quit);
		}
	}

	[Fact]
	public void ChooseMode_StoresTheModeAndOpensThePackPicker()
	{
		using (Game g = new Game())
		{
			g.Menu().Do("tap B_Play", "wait 1", "tap FreeMode", "wait 0.5");
			// FreeMode is stored as 1 in GameInfo and in prefs alike.
			Assert.Equal(1, GameInfo.gameMode);
			Assert.Equal(1, PlayerPrefs.GetInt("gameMode"));
			Assert.True(Game.Live("SelectLevel(Clone)"));
			g.Do("key Escape", "wait 0.5");
			Assert.True(Game.Live("MainMenu(Clone)"));
		}
	}

	[Fact]
	public void PackPicker_ATapOpensPackOneAndBackReturnsToTheMenu()
	{
		using (Game g = new Game())
		{
			g.Grid();
			Assert.True(Game.Live("SelectInsideLevel(Clone)"));
			Assert.False(Game.Live("SelectLevel(Clone)"));
			// The bottom-left corner steps back one screen: from the grid to the pack picker, then
			// from the picker to the main menu.
			g.Do("tap 0.1 0.05", "wait 0.2");
			Assert.True(Game.Live("SelectLevel(Clone)"));
			g.Do("wait 0.5", "tap 0.1 0.05", "wait 0.5");
			Assert.True(Game.Live("MainMenu(Clone)"));
		}
	}

	[Fact]
	public void LevelGrid_OpensTilesUpToProgressAndLocksTheRest()
	{
		using (Game g = new Game())
		{
			g.Grid();
			// With no saved progress, one tile is open and reads level 1, and eight show a lock.
			Assert.Single(GameObject.FindGameObjectsWithTag("selectLevel"), o => o.name.StartsWith("Open"));
			Assert.Equal(8, System.Array.FindAll(GameObject.FindGameObjectsWithTag("selectLevel"), o => o.name == "Lock(Clone)").Length);
			Assert.Equal("level 1", Game.Text("Open1(Clone)"));
		}
	}

	[Fact]
	public void StartLevel_BuildsTheLevelRopeUiTapToPlayAndHelp()
	{
		using (Game g = new Game())
		{
			// This Log() call drops the menu's output, so the ad check below sees only what
			// starting the level printed.
			g.Grid().Log();
			g.Do("tap 0.1 0.8", "wait 0.2");
			foreach (string part in new[] { "Level1(Clone)", "Blocks1(Clone)", "Rope(Clone)", "GameUI(Clone)", "TapToPlay(Clone)", "ShowHelp(Clone)", "BGPack1(Clone)" })
				Assert.True(Game.Live(part), part);
			Assert.False(Game.Live("SelectInsideLevel(Clone)"));
			Assert.Equal("level 1", Game.Text("LevelText"));
			Assert.Equal(GameInfo.GameStates.ready, GameInfo.gameState);
			Assert.Contains("SetAdViewEnable(False)", g.Log());
		}
	}

	[Fact]
	public void Help_SwitchesTabsAndGoesBack()
	{
		using (Game g = new Game())
		{
			g.Menu().Do("tap B_Help", "wait 1");
			Assert.True(Game.Live("Information"));
			g.Do("tap 0.5 0.95");
			Assert.True(Game.Live("Control"));
			Assert.False(Game.Live("Information"));
			g.Do("tap 0.1 0.05", "wait 0.2");
			Assert.False(Game.Live("Help(Clone)"));
			Assert.True(Game.Live("MainMenu(Clone)"));
		}
	}

	[Fact]
	public void MoreGames_OpensEachLinkAndBackRestoresTheMenu()
	{
		using (Game g = new Game())
		{
			g.Menu().Do("tap B_More", "wait 1");
			Assert.False(Game.Live("B_Play"));
			// Clearing the log first means both OpenURL lines come from these two taps.
			g.Log();
			g.Do("tap HopRace", "tap HungrySeal");
			string log = g.Log();
			Assert.Contains("OpenURL market://details?id=com.lanbeto.hoprace", log);
			Assert.Contains("OpenURL market://details?id=com.lanbeto.hungryseal", log);
			g.Do("tap Back", "wait 0.2");
			Assert.False(Game.Live("MoreGames(Clone)"));
			g.Do("tap B_Help", "wait 1");
			Assert.True(Game.Live("Help(Clone)"));
		}
	}
}
