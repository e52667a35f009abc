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
			Assert.Equal(-3.8f, At("Conn_1").x, 2);
			Assert.Equal(-16.4f, At("Conn_1").z, 2);
			Assert.Equal(0.5f, Vector3.Distance(At("Conn_1"), At("Conn_2")), 2);
			Vector3 rest = At("Conn_5");
			g.Do("hit Ball(Clone) Conn_5");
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
			Assert.False(Game.Live("Block1"));
			g.Do("hit Ball(Clone) Block3", "hit Ball(Clone) Block3");
			Assert.True(Game.Live("Block3"));
			Assert.Equal("block3_1", Game.Get("Block3").renderer.material.mainTexture.name);
			g.Do("hit Ball(Clone) Block3");
			Assert.False(Game.Live("Block3"));
			Assert.Equal(400, GameInfo.score);
			Assert.Equal("400", Game.Text("Score"));
			g.Do("hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock", "hit Ball(Clone) Rock");
			Assert.True(Game.Live("Rock"));
			g.Do("hit Ball(Clone) ItemBlock_BigBall", "hit Ball(Clone) GarbageBlock_Tire");
			Assert.True(Game.Live("BigBall(Clone)"));
			Assert.True(Game.Live("Tire(Clone)"));
			Assert.Equal(600, GameInfo.score);
		}
	}

	[Fact]
	public void TimedItems_TakeEffectShowTheirNameAndEndAfterSevenSeconds()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Do("hit Ball(Clone) ItemBlock_BigBall", "hit Ball(Clone) ItemBlock_Faster");
			g.Do("hit BigBall(Clone) Conn_2");
			Assert.True(GameInfo.ballBig);
			Assert.Equal("big ball", Game.Text("RandomItem(Clone)"));
			g.Do("wait 0.2");
			Assert.Equal(40, Game.Get("Ball(Clone)").transform.localScale.x);
			g.Do("hit Faster(Clone) Conn_2", "wait 0.1");
			Assert.True(GameInfo.ballFaster);
			Assert.Equal(19, Game.Get("Ball(Clone)").GetComponent<Ball>().maxVelocity);
			g.Do("wait 7");
			Assert.False(GameInfo.ballBig);
			Assert.False(GameInfo.ballFaster);
		}
	}

	[Fact]
	public void RopeItems_LongerShorterGunAndTorpedo()
	{
		using (Game g = new Game())
		{
			g.Level1().Launch().Next().Launch().Next().Launch();
			Assert.Equal(3, GameInfo.playLevel);
			int links = GameObject.FindGameObjectsWithTag("string").Length;
			g.Do("hit Ball(Clone) ItemBlock_Longer", "hit Longer(Clone) Conn_3");
			Assert.Equal(links + 7, GameObject.FindGameObjectsWithTag("string").Length);
			g.Next().Launch().Next().Launch();
			Assert.Equal(5, GameInfo.playLevel);
			links = GameObject.FindGameObjectsWithTag("string").Length;
			g.Do("hit Ball(Clone) ItemBlock_Shorter", "hit Shorter(Clone) Conn_3", "wait 0.1");
			Assert.Equal(links - 7, GameObject.FindGameObjectsWithTag("string").Length);
		}
	}
}
