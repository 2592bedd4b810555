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

	/// <summary>What the screen shows now: the active texts, one a line.</summary>
	public string Screen() { return Type("show"); }

	public static T[] All<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }
}
