/*
 * Covers side branches of the menus and of play: a swiped pack in the picker, the GameCenter
 * picker, presses refused or repeated while a screen animates, the purchase prompt, free mode's
 * own counters, and a save carried into a second run. Shown counts the objects that the show
 * command lists under a name, so a screen built twice counts as two.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the menu and play jobs rest on.</summary>
public class RuleTests
{
	static int Open() { return GameObject.FindGameObjectsWithTag("selectLevel").Count(o => o.name.StartsWith("Open")); }
	/// <summary>
	/// The log is cleared first so only the show output is counted, and the added space keeps
	/// longer names that start the same from matching.
	/// </summary>
	static int Shown(Game g, string name) { g.Log(); return g.Do("show").Log().Split('\n').Count(l => l.StartsWith(name + " ")); }

	[Fact]
	public void PackPicker_TheSwipedPackOpensAndALockedOneStaysClosed()
	{
		using (Game g = new Game())
		{
			// A right-to-left drag moves the picker to pack 2, which is locked on a fresh run, so
			// the tap leaves the picker up.
			g.Menu().Do("tap B_Play", "wait 1", "tap ClassicMode", "wait 1", "drag 0.8 0.5 0.2 0.5", "tap 0.5 0.5", "wait 0.5");
			Assert.True(Game.Live("SelectLevel(Clone)"));
			Assert.False(Game.Live("SelectInsideLevel(Clone)"));
			// Level 1 plus nine Next() calls reach level 10, the first level of pack 2, which then
			// opens.
			g.Do("key Escape", "wait 1").Grid().Do("tap 0.1 0.8", "wait 0.5", "tap 0.05 0.05", "tap 0.7 0.03").Launch();
			for (int i = 0; i < 9; i++) g.Next().Launch();
			g.Do("key Escape", "tap 0.5 0.05", "wait 0.5", "tap 0.1 0.05", "wait 1.5", "drag 0.8 0.5 0.2 0.5", "tap 0.5 0.5", "wait 0.5");
			Assert.Equal(2, GameInfo.packNum);
			Assert.Equal("level 10", Game.Text("Open1(Clone)"));
		}
	}

	[Fact]
	public void GameCenter_SignInShowsTheButtonAndThePickerShowsItsViewsThenCancels()
	{
		using (Game g = new Game())
		{
			g.Menu();
			string log = g.Log();
			Assert.Contains("GameCenter: local player signed in", log);
			Assert.Contains("GameCenter: reportAchievement BronzePack1 0", log);
			// The GameCenter button opens a picker whose buttons at heights 0.48 and 0.37 show the
			// leaderboard and achievements.
			g.Do("tap GameCenter", "wait 0.1", "tap 0.5 0.48", "tap 0.5 0.37");
			log = g.Log();
			Assert.Contains("GameCenter: showLeaderboard AllTime", log);
			Assert.Contains("GameCenter: showAchievements", log);
			g.Do("tap B_Play", "wait 1");
			// While the picker is up, B_Play is ignored; a tap at 0.8, 0.7 cancels it, and B_Play
			// works again.
			Assert.False(Game.Live("GameMode(Clone)"));
			g.Do("tap 0.8 0.7", "wait 0.1");
			Assert.False(Game.Live("GCSelect(Clone)"));
			g.Do("tap B_Play", "wait 1");
			Assert.True(Game.Live("GameMode(Clone)"));
		}
	}

	[Fact]
	public void MainMenu_AnswersAgainAfterAnEarlyRefusedPress()
	{
		using (Game g = new Game())
		{
			// At 3.3 s the menu has been up 0.2 s, inside its 0.5 s hold, so the press is refused;
			// a later press still works.
			g.Do("wait 3.3", "tap B_Play", "wait 1");
			Assert.False(Game.Live("GameMode(Clone)"));
			g.Do("tap B_Play", "wait 1");
			Assert.True(Game.Live("GameMode(Clone)"));
		}
		using (Game g = new Game())
		{
			g.Do("wait 3.3", "tap B_More", "wait 1", "key Escape");
			Assert.True(g.P.Quit);
		}
	}

	[Fact]
	public void ScreenButtons_ASecondTapDuringThePopActsOnce()
	{
		using (Game g = new Game())
		{
			// The second tap lands during the button's pop, yet one Level2 is built.
			g.Level1().Launch().Clear().Do("wait 6", "tap 0.7 0.3", "tap 0.7 0.3", "wait 1");
			Assert.Equal(1, Shown(g, "Level2(Clone)"));
			g.Do("tap 0.7 0.03").Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1").Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1", "tap 0.25 0.3", "tap 0.25 0.3", "tap 0.75 0.3", "wait 1");
			Assert.Equal(1, Shown(g, "MainMenu(Clone)"));
			Assert.False(Game.Live("Level2(Clone)"));
		}
	}

	[Fact]
	public void PurchasePrompt_SlidesUpAndATapGivesTheMenuBack()
	{
		using (Game g = new Game())
		{
			// The send command calls StoreKitHandle on the menu with 1, which slides up the
			// purchase prompt.
			g.Menu().Do("send MainMenu(Clone) StoreKitHandle 1", "wait 0.5");
			Assert.True(Game.Live("StoreKit(Clone)"));
			g.Do("tap 0.5 0.5", "wait 0.5");
			Assert.False(Game.Live("StoreKit(Clone)"));
			g.Do("tap B_Help", "wait 1");
			Assert.True(Game.Live("Help(Clone)"));
		}
	}

	[Fact]
	public void PausePress_WhileTheHelpOverlayIsShownLeavesTheSoundOn()
	{
		using (Game g = new Game())
		{
			g.Grid().Do("tap 0.1 0.8", "wait 0.5", "tap 0.88 0.97");
			// While the help overlay is up, the pause press neither mutes nor opens the pause
			// screen.
			Assert.Equal(1, AudioListener.volume);
			Assert.False(Game.Live("Pause(Clone)"));
		}
	}

	[Fact]
	public void FreeMode_GameOverAndCompleteScreensShowFreeValues()
	{
		using (Game g = new Game())
		{
			g.Level1("FreeMode").Launch().Clear().Do("wait 1.1");
			// Free mode's level 1 ends at 1400, where classic mode shows 5400.
			Assert.Equal("1400", Game.Text("CompleteScore"));
			g.Do("wait 5", "tap 0.7 0.3", "wait 1", "tap 0.7 0.03").Launch();
			g.Do("hit Ball(Clone) Block5", "hit Ball(Clone) WallBottom", "wait 0.1").Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1");
			Assert.Equal("2", Game.Get("OverLevel").guiText.text);
			Assert.Equal("100", Game.Get("OverScore").guiText.text);
		}
	}

	[Fact]
	public void FreeMode_TheQuestionItemsLifeRuleReadsFreeLives()
	{
		using (Game g = new Game())
		{
			g.Level1("FreeMode").Launch().Next().Launch().Next().Launch().Next().Launch();
			g.Do("hit Ball(Clone) WallBottom", "wait 0.1").Launch();
			Assert.Equal(1, GameInfo.lifeFree);
			// With seed 1 the question box draws the life, which is kept below two lives.
			g.Do("hit Ball(Clone) ItemBlock_Question", "hit Question(Clone) Conn_3", "wait 0.1");
			Assert.Equal("life", Game.Text("RandomItem(Clone)"));
			Assert.Equal(2, GameInfo.lifeFree);
		}
	}

	[Fact]
	public void AModeNeverPlayed_OpensOnlyItsFirstTile()
	{
		using (Game g = new Game())
		{
			g.Grid("FreeMode");
			Assert.Equal(1, Open());
		}
	}

	[Fact]
	public void Rope_AStraightLongMoveKeepsLinksHalfAUnitApartAndGrowingActivatesTheLastLinks()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Do("move 0.5 0.95", "wait 0.1");
			// Even with the pointer near the top edge, the first two links stay 0.5 apart.
			Assert.Equal(0.5f, Vector3.Distance(Game.Get("Conn_1").transform.position, Game.Get("Conn_2").transform.position), 2);
			g.Next().Launch().Next().Launch().Do("hit Ball(Clone) ItemBlock_Longer", "hit Longer(Clone) Conn_3");
			Assert.True(Game.Live("Conn_26"));
		}
	}

	[Fact]
	public void MainMenuFromPause_BeforeTheLaunchLeavesNoTapToPlay()
	{
		using (Game g = new Game())
		{
			g.Level1().Do("key Escape", "tap 0.15 0.05", "wait 0.5");
			Assert.True(Game.Live("MainMenu(Clone)"));
			// Leaving before launch removes the prompt, and the stray tap afterwards must log no
			// error, which Dispose checks.
			Assert.False(Game.Live("TapToPlay(Clone)"));
			g.Do("tap 0.25 0.2", "wait 0.2");
		}
	}

	[Fact]
	public void ALaunchInTheOtherMode_KeepsBothModesPackTotalsAndSignInReportsThem()
	{
		string prefs, pack1;
		using (Game g = new Game())
		{
			g.Level1().Launch();
			for (int i = 0; i < 9; i++) g.Next().Launch();
			pack1 = PlayerPrefs.GetString("PackageData").Split('/')[0];
			g.Do("key Escape", "tap 0.15 0.05", "wait 0.5", "tap B_Play", "wait 1", "tap FreeMode", "wait 1");
			PlayerPrefs.DeleteKey("update");
			prefs = g.Prefs;
		}
		using (Game g = new Game(prefs))
		{
			Assert.Contains("GameCenter: reportAchievement GoldPack1 100", g.Menu().Log());
			g.Do("tap B_Play", "wait 1", "tap ClassicMode", "wait 1", "key Escape", "wait 1", "tap B_Continue", "wait 1", "tap 0.7 0.03").Launch().Clear().Do("wait 6");
			string[] packs = PlayerPrefs.GetString("PackageData").Split('/');
			Assert.Equal(pack1, packs[0]);
			// Clearing the continued level leaves pack 1's entry as it was, and the reported total
			// is pack 1's score plus pack 2's.
			Assert.Contains("GameCenter: reportScore " + (int.Parse(pack1.Split('_')[0]) + int.Parse(packs[1].Split('_')[0])) + " HDTotalScore", g.Log());
		}
	}
}
