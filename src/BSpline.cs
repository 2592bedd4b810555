using System;
using UnityEngine;

/// <summary>
/// A quadratic Bezier curve: it starts at p0, ends at p2 and is pulled towards the control point
/// p1. A rail runs from one cell edge over the cell centre to another edge.
/// </summary>
public class BSpline
{
	/// <summary>
	/// Simpson's rule over this many intervals gives the arc length. The speed along the curve is
	/// the square root of a quadratic, so this is exact for straight curves and far below a
	/// millimetre off on a rail bend.
	/// </summary>
	private const int LengthIntervals = 32;

	private readonly Vector3 _p0;
	private readonly Vector3 _p1;
	private readonly Vector3 _p2;
	private readonly float _length;

	public BSpline(Vector3 p0, Vector3 p1, Vector3 p2)
	{
		_p0 = p0;
		_p1 = p1;
		_p2 = p2;
		_length = ArcLength();
	}

	/// <summary>
	/// Arc length in world units, so a distance divided by it gives u.
	/// </summary>
	public float Length => _length;

	/// <summary>
	/// u = 0 gives p0 and u = 1 gives p2; u is not clamped, so values a little past 1 carry on
	/// along the curve.
	/// </summary>
	public Vector3 GetPoint(float u)
	{
		float v = 1f - u;
		return _p0 * (v * v) + _p1 * (2f * v * u) + _p2 * (u * u);
	}

	/// <summary>
	/// The unit tangent at u, pointing from p0 towards p2.
	/// </summary>
	public Vector3 GetForward(float u)
	{
		return Derivative(u).normalized;
	}

	/// <summary>
	/// The same curve run from p2 to p0.
	/// </summary>
	public BSpline GetReversed()
	{
		return new BSpline(_p2, _p1, _p0);
	}

	/// <summary>
	/// Equal when the three points are equal, whatever the class: a Rail equals the plain spline
	/// of its reversed reverse.
	/// </summary>
	public override bool Equals(object obj)
	{
		BSpline other = obj as BSpline;
		return other != null && Same(_p0, other._p0) && Same(_p1, other._p1) && Same(_p2, other._p2);
	}

	public override int GetHashCode()
	{
		return HashCode.Combine(_p0, _p1, _p2);
	}

	private static bool Same(Vector3 a, Vector3 b)
	{
		return a.x == b.x && a.y == b.y && a.z == b.z;
	}

	private Vector3 Derivative(float u)
	{
		return (_p1 - _p0) * (2f * (1f - u)) + (_p2 - _p1) * (2f * u);
	}

	private float ArcLength()
	{
		double sum = Speed(0.0) + Speed(1.0);
		for (int i = 1; i < LengthIntervals; i++)
		{
			sum += Speed((double)i / LengthIntervals) * ((i % 2 == 1) ? 4.0 : 2.0);
		}
		return (float)(sum / (3.0 * LengthIntervals));
	}

	/// <summary>
	/// The length of the derivative at u, in double precision.
	/// </summary>
	private double Speed(double u)
	{
		double ax = 2.0 * ((1.0 - u) * ((double)_p1.x - _p0.x) + u * ((double)_p2.x - _p1.x));
		double ay = 2.0 * ((1.0 - u) * ((double)_p1.y - _p0.y) + u * ((double)_p2.y - _p1.y));
		double az = 2.0 * ((1.0 - u) * ((double)_p1.z - _p0.z) + u * ((double)_p2.z - _p1.z));
		return Math.Sqrt(ax * ax + ay * ay + az * az);
	}
}
