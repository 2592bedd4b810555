using UnityEngine;

/// <summary>
///     Simple class for basic line drawing
/// </summary>
public class Drawing
{
	/// <summary>
	///     Texture for lines
	/// </summary>
	public static Texture2D lineTex;

	/// <summary>
	///     Draws a line from point A to point B with default width and color
	/// </summary>
	/// <param name="rect">line end A coords - (rect.x,rect.y)and line end B - (rect.width, rect.height)</param>
	public static void DrawLine(Rect rect)
	{
		DrawLine(rect, GUI.contentColor, 1.0f);
	}

	/// <summary>
	///     Draws a line from point A to point B with specified color and default width
	/// </summary>
	/// <param name="rect">line end A coords - (rect.x,rect.y)and line end B - (rect.width, rect.height)</param>
	/// <param name="color">line color</param>
	public static void DrawLine(Rect rect, Color color)
	{
		DrawLine(rect, color, 1.0f);
	}

	/// <summary>
	///     Draws a line from point A to point B with specified width and default color
	/// </summary>
	/// <param name="rect">line end A coords - (rect.x,rect.y)and line end B - (rect.width, rect.height)</param>
	/// <param name="width">line width</param>
	public static void DrawLine(Rect rect, float width)
	{
		DrawLine(rect, GUI.contentColor, width);
	}


	/// <summary>
	///     Draws a line (with desired thickness and color) from point A to point B
	/// </summary>
	/// <param name="rect">line end A coords - (rect.x,rect.y)and line end B - (rect.width, rect.height)</param>
	/// <param name="color">line color</param>
	/// <param name="width">line width</param>
	public static void DrawLine(Rect rect, Color color, float width)
	{
		DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
	}

	/// <summary>
	///     Draws a line from point A to point B with default width and color
	/// </summary>
	/// <param name="pointA">line end A coords</param>
	/// <param name="pointB">line end B coords</param>
	public static void DrawLine(Vector2 pointA, Vector2 pointB)
	{
		DrawLine(pointA, pointB, GUI.contentColor, 1.0f);
	}

	/// <summary>
	///     Draws a line from point A to point B with specified color and default width
	/// </summary>
	/// <param name="pointA">line end A coords</param>
	/// <param name="pointB">line end B coords</param>
	/// <param name="color">line color</param>
	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color)
	{
		DrawLine(pointA, pointB, color, 1.0f);
	}

	/// <summary>
	///     Draws a line from point A to point B with specified width and default color
	/// </summary>
	/// <param name="pointA">line end A coords</param>
	/// <param name="pointB">line end B coords</param>
	/// <param name="width">line width</param>
	public static void DrawLine(Vector2 pointA, Vector2 pointB, float width)
	{
		DrawLine(pointA, pointB, GUI.contentColor, width);
	}

	/// <summary>
	///     Draws a line (with desired thickness and color) from point A to point B
	/// </summary>
	/// <param name="pointA">line end A coords</param>
	/// <param name="pointB">line end B coords</param>
	/// <param name="color">line color</param>
	/// <param name="width">line width</param>
	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width)
	{
		// The matrix is saved because RotateAroundPivot changes GUI.matrix for every later draw;
		// both it and GUI.color are put back at the end.
		Matrix4x4 matrix = GUI.matrix;
		if (!lineTex)
		{
			// The 1x1 texture is made white, so GUI.color alone gives the line its colour.
			lineTex = new Texture2D(1, 1);
			lineTex.SetPixel(0, 0, Color.white);
			lineTex.Apply();
		}
		Color savedColor = GUI.color;
		GUI.color = color;
		// Vector3.Angle has no sign; it is negated when B lies above A in GUI space, where y grows
		// downward.
		float angle = Vector3.Angle(pointB - pointA, Vector2.right);
		if (pointA.y > pointB.y)
		{
			angle = -angle;
		}
		GUIUtility.RotateAroundPivot(angle, pointA);
		// Draws a rectangle as long as the line and width tall from A, so the line's thickness
		// spreads to one side of the A-B axis rather than centred on it.
		GUI.DrawTexture(new Rect(pointA.x, pointA.y, (pointB - pointA).magnitude, width), lineTex);
		GUI.matrix = matrix;
		GUI.color = savedColor;
	}
}
