// The start's input: a player's commands, one a line, turned into frames, pointer and key input
// and the contacts a physics engine would report. It calls no game method itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Linq;
using UnityEngine;

public class Player
{
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	/// <summary>A new run: a fresh engine, the saved prefs from the file, the scene built and loaded.</summary>
	public Player(int width = 480, int height = 800, string prefsFile = null, int? seed = null)
	{
		Runtime.Reset();
		GameCenterManager.Reset();
		ResetStatics();
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		PlayerPrefs.Load(prefsFile);
		Scene.Build(width, height);
		Runtime.Begin();
	}

	static Dictionary<FieldInfo, object> fresh;
	/// <summary>The scripts' static fields as a new process has them, so each run starts anew.</summary>
	static void ResetStatics()
	{
		if (fresh == null)
			fresh = typeof(GameInfo).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		else
			foreach (var pair in fresh) pair.Key.SetValue(null, pair.Value);
	}

	public bool Quit { get { return Runtime.quit; } }

	public void Frames(int n) { for (int i = 0; i < n && !Runtime.quit; i++) Runtime.Frame(); }
	public void Wait(float seconds) { Frames((int)Math.Round(seconds / Runtime.FrameTime)); }

	static float F(string s) { return float.Parse(s, inv); }
	void Move(float fx, float fy) { Runtime.MouseMove(fx * Screen.width, fy * Screen.height); }

	/// <summary>Where the live collider of that name is on screen, as fractions.</summary>
	public bool Locate(string name, out float fx, out float fy)
	{
		fx = fy = 0;
		GameObject g = GameObject.Find(name);
		if (g == null || g.collider == null) return false;
		Vector3 p = Camera.main.WorldToScreenPoint(g.collider.transform.position);
		fx = p.x / Screen.width;
		fy = p.y / Screen.height;
		return true;
	}

	public void Tap(float fx, float fy)
	{
		Move(fx, fy);
		Runtime.MouseDown();
		Frames(1);
		Runtime.MouseUp();
		Frames(1);
	}

	public void Drag(float x1, float y1, float x2, float y2)
	{
		Move(x1, y1);
		Runtime.MouseDown();
		Frames(1);
		for (int i = 1; i <= 10; i++)
		{
			Move(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
			Frames(1);
		}
		Runtime.MouseUp();
		Frames(1);
	}

	public void Key(string name)
	{
		KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		Runtime.KeyDown(k);
		Frames(1);
		Runtime.KeyUp(k);
		Frames(1);
	}

	/// <summary>Prints the live, active objects with the texts they show and where they are (x, z): every top object, and
	/// the parts under it that show a text or can be touched (children indented).</summary>
	public void Show()
	{
		foreach (GameObject g in Runtime.Objects())
		{
			int depth = 0;
			for (Transform t = g.transform.parent; t != null; t = t.parent) depth++;
			TextMesh tm = g.GetComponent<TextMesh>();
			GUIText gt = g.GetComponent<GUIText>();
			string text = tm != null ? tm.text : gt != null ? gt.text : null;
			if (depth > 0 && text == null && g.collider == null) continue;
			Vector3 at = g.transform.position;
			Runtime.Print(new string(' ', 2 * depth) + g.name + (text != null ? " \"" + text + "\"" : "")
				+ string.Format(inv, " at ({0:0.0}, {1:0.0})", at.x, at.z));
		}
	}

	/// <summary>Runs one command line; an unknown or malformed one is reported and skipped.</summary>
	public void Do(string line)
	{
		string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		try
		{
			float x, y;
			switch (a[0])
			{
				case "wait": Wait(F(a[1])); break;
				case "move": Move(F(a[1]), F(a[2])); Frames(1); break;
				case "drag": Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4])); break;
				case "key": Key(a[1]); break;
				case "show": Show(); break;
				case "tap":
					if (a.Length == 3) Tap(F(a[1]), F(a[2]));
					else if (Locate(a[1], out x, out y)) Tap(x, y);
					else Runtime.Print("host: no live collider " + a[1]);
					break;
				case "send":
					GameObject target = GameObject.Find(a[1]);
					int n;
					if (target == null) Runtime.Print("host: no live object " + a[1]);
					else target.SendMessage(a[2], a.Length > 3 && int.TryParse(a[3], out n) ? (object)n : a.Length > 3 ? a[3] : null);
					Frames(1);
					break;
				case "hit":
					GameObject g1 = GameObject.Find(a[1]), g2 = GameObject.Find(a[2]);
					if (!Runtime.Contact(g1, g2)) Runtime.Print("host: no contact between " + a[1] + " and " + a[2]);
					Frames(1);
					break;
				default: Runtime.Print("host: unknown command " + a[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Runtime.Print("host: cannot read \"" + line + "\"");
		}
	}
}
