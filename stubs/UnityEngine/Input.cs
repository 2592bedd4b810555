// Stand-in for the Unity engine (UnityEngine): keyboard and mouse state, which a host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
		private static float _wheel;

		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return _held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
		public static bool GetMouseButton(int button) { return _held.Contains(KeyCode.Mouse0 + button); }

		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? _wheel : 0f; }

		/// <summary>The host presses a key (or KeyCode.Mouse0 + button) down, from the next frame on.</summary>
		public static void Press(KeyCode key) { _held.Add(key); }

		public static void Release(KeyCode key)
		{
			if (_held.Remove(key))
				_up.Add(key);
		}

		/// <summary>The host turns the wheel for one frame.</summary>
		public static void Scroll(float amount) { _wheel = amount; }

		internal static void EndFrame()
		{
			_up.Clear();
			_wheel = 0f;
		}

		public static void Reset()
		{
			_held.Clear();
			EndFrame();
		}
	}
}
