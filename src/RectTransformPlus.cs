/*
 * Extension methods on RectTransform that set or shift single components of the anchored position
 * and the anchors. Because anchoredPosition, anchorMin and anchorMax return Vector2 copies, each
 * method reads the value, changes one component and writes the whole vector back. Every position
 * change goes through SetAnchoredPosition(Vector2).
 */
using UnityEngine;

public static class RectTransformPlus {

	public static void SetAnchoredPosition( this RectTransform transform, Vector2 position )
	{
		transform.anchoredPosition = position;
	}

	public static void SetAnchoredPosition( this RectTransform transform, float x, float y )
	{
		transform.SetAnchoredPosition( new Vector2( x, y ) );
	}

	/// <summary>
	/// Set variants replace one axis and keep the other; for example, from (10, 20),
	/// SetAnchoredPositionX(5) gives (5, 20).
	/// </summary>
	public static void SetAnchoredPositionX( this RectTransform transform, float value )
	{
		Vector2 anchoredPosition = transform.anchoredPosition;
		anchoredPosition.x = value;
		transform.SetAnchoredPosition( anchoredPosition );
	}

	/// <summary>
	/// Move variants add an offset instead; from (10, 20), MoveAnchoredPositionX(5) gives (15, 20).
	/// </summary>
	public static void MoveAnchoredPositionX( this RectTransform transform, float value )
	{
		Vector2 anchoredPosition = transform.anchoredPosition;
		anchoredPosition.x += value;
		transform.SetAnchoredPosition( anchoredPosition );
	}

	public static void SetAnchoredPositionY( this RectTransform transform, float value )
	{
		Vector2 anchoredPosition = transform.anchoredPosition;
		anchoredPosition.y = value;
		transform.SetAnchoredPosition( anchoredPosition );
	}

	public static void MoveAnchoredPositionY( this RectTransform transform, float value )
	{
		Vector2 anchoredPosition = transform.anchoredPosition;
		anchoredPosition.y += value;
		transform.SetAnchoredPosition( anchoredPosition );
	}

	/// <summary>
	/// Adds both axes at once, so MoveAnchoredPosition(x, y) equals a separate X move followed by a
	/// Y move.
	/// </summary>
	public static void MoveAnchoredPosition( this RectTransform transform, Vector2 value )
	{
		Vector2 anchoredPosition = transform.anchoredPosition;
		anchoredPosition += value;
		transform.SetAnchoredPosition( anchoredPosition );
	}

	public static void MoveAnchoredPosition( this RectTransform transform, float x, float y )
	{
		transform.MoveAnchoredPosition( new Vector2( x, y ) );
	}

	/// <summary>
	/// Only anchorMin.x changes; anchorMax is left as it is, so the anchor range can shrink or
	/// grow.
	/// </summary>
	public static void SetMinAnchorX( this RectTransform transform, float value )
	{
		Vector2 anchor = transform.anchorMin;
		anchor.x = value;
		transform.anchorMin = anchor;
	}

	public static void SetMinAnchorY( this RectTransform transform, float value )
	{
		Vector2 anchor = transform.anchorMin;
		anchor.y = value;
		transform.anchorMin = anchor;
	}

	public static void SetMaxAnchorX( this RectTransform transform, float value )
	{
		Vector2 anchor = transform.anchorMax;
		anchor.x = value;
		transform.anchorMax = anchor;
	}

	public static void SetMaxAnchorY( this RectTransform transform, float value )
	{
		Vector2 anchor = transform.anchorMax;
		anchor.y = value;
		transform.anchorMax = anchor;
	}

}
