using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The scenes of the base game's build: the menu and the four seasons' six levels each.</summary>
public static class Scenes
{
	public static void Register()
	{
		SceneManager.Reset();
		// The project's script execution order: the eraser draws its cell labels after the painter has hidden them.
		EngineLoop.ExecutionOrder[typeof(Eraser)] = 1;
		SceneManager.Register("menu", MenuScene.Build);
		for (var season = 1; season <= 4; season++)
			for (var level = 1; level <= 6; level++)
			{
				int s = season, l = level;
				SceneManager.Register("level_" + s + "_" + l, () => LevelScene.Build(s, l));
			}
	}
}
