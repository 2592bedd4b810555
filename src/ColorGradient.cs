using UnityEngine;

/// <summary>
/// A straight blend between two colours.
/// </summary>
public class ColorGradient
{
	private readonly Color _from;
	private readonly Color _to;

	public ColorGradient(Color32 from, Color32 to)
	{
		_from = from;
		_to = to;
	}

	/// <summary>
	/// 0 gives the first colour and 1 the second; t is clamped to 0..1.
	/// </summary>
	public Color Value(float t)
	{
		return Color.Lerp(_from, _to, t);
	}
}
