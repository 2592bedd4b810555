// Stand-in for the Unity engine (UnityEngine): Application, Screen, Debug and QualitySettings.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Always true here, unlike Unity, where it is false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate = -1;
		public static string dataPath { get { return AppContext.BaseDirectory; } }

		/// <summary>Set by Quit; a host ends its run when it sees it.</summary>
		public static bool quitRequested;

		/// <summary>
		/// Only prints the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>
		/// Only sets the flag; Unity closes the player.
		/// </summary>
		public static void Quit() { quitRequested = true; }

		internal static void Log(string message, string trace, LogType type) { logMessageReceived?.Invoke(message, trace, type); }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class QualitySettings
	{
		public static string[] names { get { return new[] { "Fastest", "Good", "Fantastic", "Recommended", "iPad_Low", "iPad_Medium", "iPad_High" }; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogError(object message) { Write(message, LogType.Error); }

		public static void LogException(Exception exception)
		{
			Console.WriteLine(exception);
			Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		private static void Write(object message, LogType type)
		{
			Console.WriteLine((type == LogType.Error ? "Error: " : "") + message);
			Application.Log(message?.ToString() ?? "Null", Environment.StackTrace, type);
		}
	}
}
