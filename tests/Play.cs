using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a scene through the host's own scene loading, with fresh saved settings and a fixed
/// random seed, and plays it with the host's typed commands.
/// </summary>
public class Play
{
	public readonly StringWriter Output = new StringWriter(), Errors = new StringWriter();
	public readonly Player Player;

	private Play(string scene, bool keepPrefs)
	{
		if (!keepPrefs)
		{
			// The scene before saves its progress as it ends: it ends first, into the file before.
			EngineLoop.Clear();
			// One file a test run, so that runs side by side do not share it.
			var file = Path.Combine(Path.GetTempPath(), "tests-playerprefs-" + Environment.ProcessId + ".json");
			File.Delete(file);
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
			PlayerPrefs.Reload();
		}
		UnityEngine.Random.InitState(1);
		Input.Reset();
		Scenes.Register();
		SceneManager.LoadNow(scene);
		Player = new Player(Output, Errors);
		Player.Frames(1);
	}

	/// <summary>A scene started with no saved settings or progress.</summary>
	public static Play Scene(string scene) { return new Play(scene, false); }

	/// <summary>A scene started on the settings and progress that an earlier run saved.</summary>
	public static Play Again(string scene) { return new Play(scene, true); }

	/// <summary>Runs typed commands, one a line, and returns what they printed.</summary>
	public string Type(params string[] lines)
	{
		var start = Output.ToString().Length;
		foreach (var line in lines)
			Player.Run(line);
		return Output.ToString().Substring(start);
	}

	/// <summary>A level begun: its briefing closed with Begin, a second after the scene starts.</summary>
	public static Play Begin(string scene = "level_1_2")
	{
		var play = Scene(scene);
		play.Type("wait 1", "click BeginButton", "wait 1");
		return play;
	}

	/// <summary>Runs frames until done holds, for at most that many seconds; says whether it holds.</summary>
	public bool Until(Func<bool> done, float seconds)
	{
		for (var i = 0; i < seconds * 50 && !done(); i++)
			Player.Frames(1);
		return done();
	}

	/// <summary>Paints with the button held through every cell from corner to corner, as a hand drags.</summary>
	public void Drag(params int[] p)
	{
		Type($"cell {p[0]} {p[1]}", "press");
		for (var i = 2; i < p.Length; i += 2)
			for (int x = p[i - 2], y = p[i - 1]; x != p[i] || y != p[i + 1];)
			{
				x += Math.Sign(p[i] - x);
				y += Math.Sign(p[i + 1] - y);
				Type($"cell {x} {y}");
			}
		Type("lift");
	}

	/// <summary>What the screen shows now: the active texts, one a line.</summary>
	public string Screen() { return Type("show"); }

	public static T[] All<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }
}
