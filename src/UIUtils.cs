/*
 * Static helpers mapping world points to screen points and screen points onto the rails plane
 * through the main camera, and replacing a button's sprites only for the states passed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUtils
{
	public static Vector3 WorldToUI( Vector3 worldPos )
	{
		var cam = Camera.main;
		return( cam.WorldToScreenPoint( worldPos ) );
	}

	public static Vector3 UIToWorld( Vector2 screenPos )
	{
		var cam = Camera.main;
		var ray = cam.ScreenPointToRay( screenPos );
		// A plane with an up normal and distance -height lies at y = height, the rails surface.
		var plane = new Plane( Vector3.up, -The.Game.Config.railsSurfaceHeight );
		float t;
		plane.Raycast( ray, out t );
		return( ray.GetPoint( t ) );
	}

	public static void SetupButton( Button button, Sprite normal = null, Sprite over = null, Sprite pressed = null, Sprite disabled = null )
	{
		if ( normal )
		{
			button.GetComponent<Image>().sprite = normal;
		}
		SpriteState states = button.spriteState;
		if ( over )
		{
			states.highlightedSprite = over;
		}
		if ( pressed )
		{
			states.pressedSprite = pressed;
		}
		if ( disabled )
		{
			states.disabledSprite = disabled;
		}
		button.spriteState = states;
	}
}
