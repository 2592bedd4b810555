using UnityEngine;

public static class MathUtils
{
	/// <summary>
	/// Clamps value into min..max; min wins if the bounds are crossed.
	/// </summary>
	public static float MinMax(float min, float value, float max)
	{
		return Mathf.Max(min, Mathf.Min(value, max));
	}

	public static float Sqr(float value)
	{
		return value * value;
	}

	public static float DistanceSquare(Vector3 a, Vector3 b)
	{
		float dx = a.x - b.x;
		float dy = a.y - b.y;
		float dz = a.z - b.z;
		return dx * dx + dy * dy + dz * dz;
	}

	/// <summary>
	/// Rounds each component to a whole number (halves to even, like Mathf.Round).
	/// </summary>
	public static Vector3 Round(Vector3 v)
	{
		return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
	}
}
