// Stand-in for the Unity engine (UnityEngine): game time, advanced by a fixed 0.02 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		private static float _levelStart;

		public static float deltaTime { get { return 0.02f; } }
		public static float smoothDeltaTime { get { return 0.02f; } }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeSinceLevelLoad { get { return time - _levelStart; } }

		internal static void Advance()
		{
			frameCount++;
			time = frameCount * 0.02f;
		}

		internal static void LevelLoaded() { _levelStart = time; }
	}
}
