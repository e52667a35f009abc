// Runs the game as the host does, through Player's commands, with its output captured and its
// prefs in a file of its own. The engine is static, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly Player P;
	readonly StringWriter output = new StringWriter();
	public readonly string Prefs;

	/// <summary>A new run; with a prefs file of an earlier run it continues that saved game.</summary>
	public Game(string prefs = null, int seed = 1)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Runtime.Out = output;
		P = new Player(480, 800, Prefs, seed);
	}

	public Game Do(params string[] lines)
	{
		foreach (string l in lines) P.Do(l);
		return this;
	}

	/// <summary>What was printed since the last call.</summary>
	public string Log()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	public static GameObject Get(string name) { return GameObject.Find(name); }
	public static bool Live(string name) { return GameObject.Find(name) != null; }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	// The splash lasts 3.1 s and the menu's buttons answer 0.5 s after it appears.
	public Game Menu() { return Do("wait 4"); }
	public Game Grid(string mode = "ClassicMode") { return Menu().Do("tap B_Play", "wait 1", "tap " + mode, "wait 1", "tap 0.5 0.5", "wait 0.5"); }
	/// <summary>Level 1 of the mode, its help overlay closed, the ball not yet launched.</summary>
	public Game Level1(string mode = "ClassicMode") { return Grid(mode).Do("tap 0.1 0.8", "wait 0.5", "tap 0.7 0.03"); }
	public Game Launch() { return Do("tap 0.25 0.2", "wait 0.2"); }

	/// <summary>The ball hits every breakable block of the level as often as it takes.</summary>
	public Game Clear()
	{
		foreach (Transform block in GameObject.FindWithTag("Level").transform)
		{
			int hits = block.GetComponent<BlockControl>().deadCount;
			for (int i = 0; i < hits; i++) Do("hit Ball(Clone) " + block.name);
		}
		return this;
	}

	/// <summary>Clears the level, waits for the complete screen's count and taps "next level".</summary>
	public Game Next() { return Clear().Do("wait 6", "tap 0.7 0.3", "wait 1", "tap 0.7 0.03"); }

	public void Dispose()
	{
		Runtime.Out = Console.Out;
		Assert.Empty(Runtime.Errors);
	}
}
