/*
 * Plays levels through the harness, mostly by injecting collisions with "hit A B" instead of
 * steering the ball, then checks scores, lives, rope links, item effects, saves and the end
 * screens. Later levels are reached by chaining Launch() and Next(), each Next() clearing the
 * current level in full. Waits stand in for the game's own timers, such as seven-second items and
 * end-screen counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static Vector3 At(string name) { return Game.Get(name).transform.position; }

	[Fact]
	public void LaunchTheBall_TheRopeFollowsThePointerAndALinkReacts()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch();
			Assert.Equal(GameInfo.GameStates.play, GameInfo.gameState);
			Assert.False(Game.Live("TapToPlay(Clone)"));
			Assert.True(Game.Get("Ball(Clone)").rigidbody.velocity.z > 0);
			g.Do("move 0.3 0.3", "wait 0.1");
			// A pointer at 0.3, 0.3 of the screen puts the first link at x -3.8, z -16.4, with the
			// next link 0.5 away.
			Assert.Equal(-3.8f, At("Conn_1").x, 2);
			Assert.Equal(-16.4f, At("Conn_1").z, 2);
			Assert.Equal(0.5f, Vector3.Distance(At("Conn_1"), At("Conn_2")), 2);
			Vector3 rest = At("Conn_5");
			g.Do("hit Ball(Clone) Conn_5");
			// A hit displaces Conn_5 at once; 0.1 s later it is back at exactly its resting
			// position.
			Assert.NotEqual(rest, At("Conn_5"));
			g.Do("wait 0.1");
			Assert.Equal(rest, At("Conn_5"));
		}
	}

	[Fact]
	public void Blocks_BreakAfterTheirKindsHitsScoreAndSpawn()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch();
			g.Do("hit Ball(Clone) Block1");
			// Block1 breaks on one hit; Block3 takes three and shows its block3_1 texture after
			// two.
			Assert.False(Game.Live("Block1"));
			g.Do("hit Ball(Clone) Block3", "hit Ball(Clone) Block3");
			Assert.True(Game.Live("Block3"));
			Assert.Equal("block3_1", Game.Get("Block3").renderer.material.mainTexture.name);
			g.Do("hit Ball(Clone) Block3");
			Assert.False(Game.Live("Block3"));
			// Block1 alone is worth 100, as the lose test's save shows, so Block3 adds 300 to
			// reach 400.
			Assert.Equal(400, GameInfo.score);
			Assert.Equal("400", Game.Text("Score"));
			g.Do("hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock");
			Assert.True(Game.Live("Rock"));
			g.Do("hit Ball(Clone) ItemBlock_BigBall", "hit Ball(Clone) GarbageBlock_Tire");
			Assert.True(Game.Live("BigBall(Clone)"));
			Assert.True(Game.Live("Tire(Clone)"));
			// The item and garbage blocks each drop a falling object and together add 200.
			Assert.Equal(600, GameInfo.score);
		}
	}

	[Fact]
	public void TimedItems_TakeEffectShowTheirNameAndEndAfterSevenSeconds()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Do("hit Ball(Clone) ItemBlock_BigBall", "hit Ball(Clone) ItemBlock_Faster");
			// An item acts when it reaches a rope link, not when its block breaks, and its name
			// then shows in RandomItem.
			g.Do("hit BigBall(Clone) Conn_2");
			Assert.True(GameInfo.ballBig);
			Assert.Equal("big ball", Game.Text("RandomItem(Clone)"));
			g.Do("wait 0.2");
			// The ball's scale reads 40 after 0.2 s; Faster raises maxVelocity to 19, and both
			// effects end 7 s later.
			Assert.Equal(40, Game.Get("Ball(Clone)").transform.localScale.x);
			g.Do("hit Faster(Clone) Conn_2", "wait 0.1");
			Assert.True(GameInfo.ballFaster);
			Assert.Equal(19, Game.Get("Ball(Clone)").GetComponent<Ball>().maxVelocity);
			g.Do("wait 7");
			Assert.False(GameInfo.ballBig);
			Assert.False(GameInfo.ballFaster);
		}
	}

	static int Links() { return GameObject.FindGameObjectsWithTag("string").Length; }

	[Fact]
	public void RopeItems_GunLongerShorterAndTorpedo()
	{
		using (Game g = new Game())
		{
			// Next() clears level 1 and opens level 2, which holds the gun item; its bullets are
			// gone 6 s later.
			g.Level1().Launch().Next().Launch();
			g.Do("hit Ball(Clone) ItemBlock_Gun", "hit Gun(Clone) Conn_3", "wait 0.4");
			Assert.True(Game.Live("Bullet(Clone)"));
			g.Do("wait 6");
			Assert.False(Game.Live("Bullet(Clone)"));
			g.Next().Launch();
			g.Do("hit Ball(Clone) ItemBlock_Longer", "hit Longer(Clone) Conn_3");
			// On level 3 the longer item brings the rope to 26 links.
			Assert.Equal(26, Links());
			g.Next().Launch().Next().Launch();
			int links = Links();
			g.Do("hit Ball(Clone) ItemBlock_Shorter", "hit Shorter(Clone) Conn_3", "wait 0.1");
			// On level 5 the shorter item takes 7 links off whatever count the rope had.
			Assert.Equal(links - 7, Links());
			g.Next().Launch();
			// Five Next() calls from level 1 give level 6, which holds the torpedo item.
			Assert.Equal(6, GameInfo.playLevel);
			g.Do("hit Ball(Clone) ItemBlock_Torpedo", "hit Torpedo(Clone) Conn_3", "wait 0.1");
			Assert.True(Game.Live("BulletTorpedo(Clone)"));
		}
	}

	[Fact]
	public void LifeAndBallItems_HeartManyBallAndProtectLine()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Next().Launch();
			int life = GameInfo.life;
			g.Do("hit Ball(Clone) ItemBlock_Heart", "hit Heart(Clone) Conn_3");
			Assert.Equal(life + 1, GameInfo.life);
			g.Next().Launch();
			g.Do("hit Ball(Clone) ItemBlock_ManyBall", "hit ManyBall(Clone) Conn_3");
			// Many balls leaves three ball-tagged objects and sets ballCount to 3.
			Assert.Equal(3, GameObject.FindGameObjectsWithTag("ball").Length);
			Assert.Equal(3, GameInfo.ballCount);
			g.Next().Launch();
			g.Do("hit Ball(Clone) ItemBlock_ProtectLine", "hit ProtectLine(Clone) Conn_3", "wait 0.5");
			Assert.True(Game.Live("ProtectLine(Clone)"));
			// While the protect line stands, a bottom-wall hit keeps the ball; after 7 s the line
			// is gone and the same hit removes it.
			g.Do("hit Ball(Clone) WallBottom");
			Assert.True(Game.Live("Ball(Clone)"));
			g.Do("wait 7");
			Assert.False(Game.Live("ProtectLine(Clone)"));
			g.Do("hit Ball(Clone) WallBottom");
			Assert.False(Game.Live("Ball(Clone)"));
		}
	}

	[Fact]
	public void GarbageAndObstacles_CutTheRopeBreakAndThrow()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch();
			int links = Links();
			g.Do("hit Ball(Clone) GarbageBlock_Tire", "hit Tire(Clone) Conn_4", "wait 0.1");
			// A tire reaching link 4 cuts 7 links from the rope and vanishes itself.
			Assert.Equal(links - 7, Links());
			Assert.False(Game.Live("Tire(Clone)"));
			g.Next().Launch();
			g.Do("hit Ball(Clone) ItemBlock_Gun", "hit Gun(Clone) Conn_3", "hit Ball(Clone) GarbageBlock_TV", "wait 0.4");
			// Bullets from the level 2 gun break a TV on the fifth hit; four leave it standing.
			for (int i = 0; i < 4; i++) g.Do("hit Bullet(Clone) TV(Clone)");
			Assert.True(Game.Live("TV(Clone)"));
			g.Do("hit Bullet(Clone) TV(Clone)");
			Assert.False(Game.Live("TV(Clone)"));
			g.Do("hit Ball(Clone) Clam");
			Assert.False(Game.Live("Ball(Clone)"));
			g.Do("wait 0.6");
			Assert.True(Game.Live("Ball(Clone)"));
			g.Next().Launch();
			// On level 3, 0.3 s after its block breaks, the falling bicycle is hit and leaves a
			// part; the Sting obstacle cuts 7 links at link 5.
			g.Do("hit Ball(Clone) GarbageBlock_Bicycle", "wait 0.3", "hit Ball(Clone) Bicycle(Clone)");
			Assert.True(Game.Live("BicyclePart(Clone)"));
			links = Links();
			g.Do("hit Sting Conn_5", "wait 0.1");
			Assert.Equal(links - 7, Links());
			g.Next().Launch();
			g.Do("hit Ball(Clone) GarbageBlock_TrashCan", "wait 0.3", "hit Ball(Clone) TrashCan(Clone)");
			Assert.True(Game.Live("SmallTrash(Clone)"));
			links = Links();
			g.Do("hit Sword Conn_5", "wait 0.1");
			Assert.Equal(links - 7, Links());
			// The level 4 Sword is sampled each second for 30 s and must stay between x -8.85 and
			// 8.85.
			for (int i = 0; i < 30; i++)
			{
				g.Do("wait 1");
				Assert.InRange(At("Sword").x, -8.85f, 8.85f);
			}
			g.Next().Launch();
			int life = GameInfo.life;
			// On level 5, these windmill and sword hits with these waits end with one life lost
			// and the tap-to-play prompt back.
			g.Do("hit Windmill Conn_2", "wait 0.3", "hit Sword Conn_2", "wait 1.1", "hit Windmill Conn_2", "wait 1.5");
			Assert.Equal(life - 1, GameInfo.life);
			Assert.True(Game.Live("TapToPlay(Clone)"));
			// Each pass launches and clears one level, so 22 passes move from level 5 to level 27,
			// where the seahorse starts below z -26 and swims into its band within 3 s.
			for (int n = 5; n < 27; n++) g.Launch().Next();
			Assert.True(At("Seahorse").z < -26);
			g.Do("wait 3");
			Assert.InRange(At("Seahorse").z, -23, 4.5f);
			Assert.InRange(At("Seahorse").x, 6, 10);
			// In pack 4, each run after the first starts at the band's end that it swims away from.
			for (int n = 27; n < 36; n++) g.Launch().Next();
			// Nine passes reach level 36. Over 45 s, sampled every 0.5 s, z below -27.9 marks the
			// seahorse as sunk; each later sample above z -24 must lie between x -5.6 and 0.1, and
			// the first must be below -5.
			bool sunk = false;
			float first = 1;
			for (int i = 0; i < 90; i++)
			{
				g.Do("wait 0.5");
				Vector3 horse = At("Seahorse");
				if (horse.z < -27.9f) sunk = true;
				else if (sunk && horse.z > -24)
				{
					Assert.InRange(horse.x, -5.6f, 0.1f);
					if (first == 1) first = horse.x;
				}
			}
			Assert.True(first < -5);
		}
	}

	[Fact]
	public void LoseBalls_SavesTheResumePointThenGameOverTryAgainAndMainMenu()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Do("hit Ball(Clone) Block1", "hit Ball(Clone) WallBottom", "wait 0.1");
			// Losing the ball leaves 1 of the 2 lives that level 1 starts with, and the GameData
			// save records the 100 points scored.
			Assert.Equal(1, GameInfo.life);
			Assert.Equal("JANE DOE|0|100|1|1|1|1", PlayerPrefs.GetString("GameData"));
			Assert.True(Game.Live("TapToPlay(Clone)"));
			g.Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1");
			// The second loss ends the game, and the over screen shows level 1 and 100 points.
			Assert.Equal(GameInfo.GameStates.finish, GameInfo.gameState);
			Assert.Equal("1", Game.Get("OverLevel").guiText.text);
			Assert.Equal("100", Game.Get("OverScore").guiText.text);
			// Try again at 0.7, 0.3 rebuilds level 1 with two lives; losing both again and tapping
			// 0.25, 0.3 leads to the main menu.
			g.Do("tap 0.7 0.3", "wait 1");
			Assert.True(Game.Live("Level1(Clone)"));
			Assert.Equal(2, GameInfo.life);
			g.Do("tap 0.7 0.03").Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1").Launch().Do("hit Ball(Clone) WallBottom", "wait 0.1", "tap 0.25 0.3", "wait 1");
			Assert.True(Game.Live("MainMenu(Clone)"));
			Assert.False(Game.Live("GameOver(Clone)"));
		}
	}

	[Fact]
	public void FinishLevel_StarsBonusUnlockAndSavedRecordThenNextAndMainMenu()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Clear().Do("wait 1.1");
			Assert.True(Game.Live("LevelCompleted(Clone)"));
			// 1.1 s after the last block, the complete screen shows 3 stars and level 2 is
			// unlocked.
			Assert.Equal(3, GameInfo.star);
			Assert.Equal(2, GameInfo.maxLevel);
			g.Do("wait 5");
			// After 5 s more the count ends at 0 lives and 5400 points, which the pack 1 records
			// and GameCenter reports carry.
			Assert.Equal("0 = 0", Game.Text("LeftLife"));
			Assert.Equal("5400", Game.Text("CompleteScore"));
			Assert.StartsWith("1/5400/3/", PlayerPrefs.GetString("PackInfo1"));
			Assert.Equal("5400_3/0_0/0_0/0_0/0_0/", PlayerPrefs.GetString("PackageData"));
			string log = g.Log();
			Assert.Contains("GameCenter: reportScore 5400 HDPackScore1", log);
			Assert.Contains("GameCenter: reportAchievement BronzePack1 20", log);
			g.Do("tap 0.7 0.3", "wait 1");
			Assert.True(Game.Live("Level2(Clone)"));
			// The tap at 0.1, 0.1 leaves the level 2 complete screen for the main menu.
			g.Do("tap 0.7 0.03").Launch().Clear().Do("wait 6", "tap 0.1 0.1", "wait 1");
			Assert.True(Game.Live("MainMenu(Clone)"));
			Assert.False(Game.Live("LevelCompleted(Clone)"));
		}
	}

	[Fact]
	public void Pause_StopsTimeResumesAndLeavesForTheMenuOrTheGrid()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Do("tap 0.88 0.97");
			Assert.True(Game.Live("Pause(Clone)"));
			// The pause button at 0.88, 0.97 sets timeScale to 0, so a 1 s wait leaves the ball
			// where it was.
			Assert.Equal(0, Time.timeScale);
			Vector3 at = At("Ball(Clone)");
			g.Do("wait 1");
			Assert.Equal(at, At("Ball(Clone)"));
			g.Do("tap 0.8 0.05");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(GameInfo.GameStates.play, GameInfo.gameState);
			g.Do("key F");
			Assert.Equal(0, AudioListener.volume);
			// Escape opens the pause screen too; there 0.5, 0.05 leads to the grid and 0.15, 0.05
			// to the main menu, and the rope leaves with the level.
			g.Do("key Escape", "tap 0.5 0.05", "wait 0.2");
			Assert.True(Game.Live("SelectInsideLevel(Clone)"));
			Assert.False(Game.Live("Level1(Clone)"));
			g.Do("tap 0.1 0.8", "wait 0.5", "tap 0.7 0.03", "key Escape", "tap 0.15 0.05", "wait 0.5");
			Assert.True(Game.Live("MainMenu(Clone)"));
			Assert.False(Game.Live("Rope(Clone)"));
		}
	}

	[Fact]
	public void HelpOverlay_TickedIsNotShownAgain()
	{
		using (Game g = new Game())
		{
			// The box at 0.05, 0.05 on the help overlay ticks it, and the overlay then stays away,
			// on level 2 as well.
			g.Grid().Do("tap 0.1 0.8", "wait 0.5", "tap 0.05 0.05");
			Assert.True(Game.Live("Check(Clone)"));
			g.Do("tap 0.7 0.03");
			Assert.False(Game.Live("ShowHelp(Clone)"));
			g.Launch().Next();
			Assert.True(Game.Live("Level2(Clone)"));
			Assert.False(Game.Live("ShowHelp(Clone)"));
		}
	}

	[Fact]
	public void ALaterRun_ContinuesTheSavedGame()
	{
		string prefs;
		using (Game g = new Game())
		{
			g.Level1().Launch().Clear().Do("wait 6");
			prefs = g.Prefs;
		}
		using (Game g = new Game(prefs))
		{
			g.Do("wait 0.1");
			// A new Game on the same prefs file loads pack 1's 5400 points and 3 stars.
			Assert.Equal(5400, GameInfo.scorePack1);
			Assert.Equal(3, GameInfo.starPack1);
			g.Grid();
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("selectLevel").Count(o => o.name.StartsWith("Open")));
			Assert.True(Game.Get("Open1(Clone)").transform.GetChild(2).gameObject.active);
			// Going back twice reaches the main menu, where Continue resumes at level 2.
			g.Do("tap 0.1 0.05", "wait 0.5", "tap 0.1 0.05", "wait 1", "tap B_Continue", "wait 1");
			Assert.True(Game.Live("Level2(Clone)"));
		}
	}

	[Fact]
	public void FreeMode_KeepsItsOwnLivesScoreAndSaveWithoutSideWalls()
	{
		using (Game g = new Game())
		{
			g.Level1("FreeMode").Launch();
			// Free mode builds no left wall and keeps its score, lives and save apart; the
			// GameData key is never written.
			Assert.False(Game.Live("WallLeft"));
			Assert.True(Game.Live("WallBottom"));
			g.Do("hit Ball(Clone) Block1", "hit Ball(Clone) WallBottom", "wait 0.1");
			Assert.Equal(100, GameInfo.scoreFree);
			Assert.Equal(1, GameInfo.lifeFree);
			Assert.Equal("JANE DOE|0|100|1|1|1|1", PlayerPrefs.GetString("FreeGameData"));
			Assert.False(PlayerPrefs.HasKey("GameData"));
		}
	}
}
