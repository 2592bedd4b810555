using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine host's part. It registers the base game's scenes, loads the one
/// named on the command line, then runs frames and reads typed commands until input ends.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		var scene = args.Length > 0 ? args[0] : "menu";
		Scenes.Register();
		SceneManager.LoadNow(scene);
		var player = new Player(Console.Out, Console.Error);
		player.Frames(1);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			player.Run(line);
		return 0;
	}
}
