using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives a raycast result set by one inspector flag alone, ignoring the pointer position.
/// </summary>
public class IgnorePointerEvents : MonoBehaviour, ICanvasRaycastFilter
{
	/// <summary>
	/// This defaults to false, so the graphic lets pointer events pass through.
	/// </summary>
	public bool isRaycastLocationValid;

	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		return isRaycastLocationValid;
	}
}
