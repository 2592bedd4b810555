// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes that a host registers by
// name, built in code; loading one at the end of the frame replaces the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly List<KeyValuePair<string, Action>> _scenes = new List<KeyValuePair<string, Action>>();
		private static string _current = "", _pending;

		public static int sceneCount { get { return 1; } }
		public static int sceneCountInBuildSettings { get { return _scenes.Count; } }

		public static Scene GetSceneAt(int index) { return new Scene { name = _current }; }

		public static void LoadScene(string sceneName)
		{
			if (!_scenes.Exists(s => s.Key == sceneName))
				throw new ArgumentException("Scene '" + sceneName + "' is not in the build.");
			_pending = sceneName;
		}

		/// <summary>Adds a scene to the build; build makes its objects.</summary>
		public static void Register(string sceneName, Action build)
		{
			_scenes.RemoveAll(s => s.Key == sceneName);
			_scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
		}

		/// <summary>Forgets the registered scenes and the current one.</summary>
		public static void Reset()
		{
			_scenes.Clear();
			_current = "";
			_pending = null;
		}

		/// <summary>Destroys the scene's objects and builds the named one at once.</summary>
		public static void LoadNow(string sceneName)
		{
			_pending = null;
			var build = _scenes.Find(s => s.Key == sceneName).Value ?? throw new ArgumentException("Scene '" + sceneName + "' is not in the build.");
			EngineLoop.Clear();
			_current = sceneName;
			Time.LevelLoaded();
			using (EngineLoop.Loading())
				build();
		}

		internal static void LoadPending()
		{
			if (_pending != null)
				LoadNow(_pending);
		}
	}
}
