// Stand-in for the Unity engine (UnityEngine): the shared random number source, which the host may seed.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random _rng = new System.Random();

		public static void InitState(int seed)
		{
			_rng = new System.Random(seed);
		}

		// In [0, 1], both ends included.
		public static float value
		{
			get { return _rng.Next(0x1000001) / (float)0x1000000; }
		}

		// max excluded; min when they are equal; in (max, min] when max is below min.
		public static int Range(int min, int max)
		{
			if (max >= min)
			{
				return max > min ? _rng.Next(min, max) : min;
			}
			return min - _rng.Next(min - max);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
					{
						return v;
					}
				}
			}
		}
	}
}
