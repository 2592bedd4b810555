/*
 * Static helpers for tinting objects, turning cursor positions into scene rays and points,
 * shuffling lists, converting packed integers to colors, and polling mouse and keyboard state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Utils
{
	public static void ChangeColor(GameObject gameObject, Color color, bool recursive)
	{
		// Objects with a ParticleSystem are skipped; reading Renderer.material gives that renderer
		// its own material instance, so the shared material stays unchanged.
		if (gameObject.GetComponent<Renderer>() != null && gameObject.GetComponent<ParticleSystem>() == null)
		{
			gameObject.GetComponent<Renderer>().material.color = color;
		}
		if (recursive) {
			foreach (Transform transform in gameObject.transform) {
				ChangeColor(transform.gameObject, color, true);
			}
		}
	}

    public static Ray GetRayFromCursor(Vector2 cursorPosition)
    {
        // Expects a position measured from the top of the screen, as MousePos returns, and flips
        // it back to Unity's bottom-origin screen space.
        Vector3 mousePos = new Vector3(cursorPosition.x, Screen.height - cursorPosition.y, 0.0f);
        return Camera.main.ScreenPointToRay(mousePos);
    }

    public static Vector3 GetPointUnderCursor(Vector2 cursorPosition)
    {
        Ray ray = GetRayFromCursor(cursorPosition);
        // A horizontal plane at the rails surface height from the game config.
        var plane = new Plane(Vector3.up, new Vector3(0.0f, The.Game.Config.railsSurfaceHeight, 0.0f));

        float raycastDistance = 0.0f;
        if (plane.Raycast(ray, out raycastDistance))
        {
            return ray.GetPoint(raycastDistance);
        }

        // A ray parallel to the plane, or one pointing away from it, yields Vector3.zero.
        return Vector3.zero;
    }

    public static void ShuffleArray<T>(IList<T> array)
    {
        for (int i = 0; i < array.Count; i++)
        {
			// Range on ints excludes the maximum, so j runs from i to the last index, which gives
			// a Fisher–Yates shuffle.
			int j = UnityEngine.Random.Range(i, array.Count);
            T tmp = array[j];
            array[j] = array[i];
            array[i] = tmp;
        }
    }

    public static Color32 ARGBToColor32(UInt32 color)
    {
        // Bits 24 to 31 hold alpha, so 0x80FF0000 gives red 255, green 0, blue 0 and alpha 128.
        return new Color32((byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)((color >> 0) & 0xFF), (byte)((color >> 24) & 0xFF));
    }

    public static Color RGBToColor32(Int32 color)
    {
        return new Color32((byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)((color >> 0) & 0xFF), 0xFF);
    }

    public static Vector3 MousePos
    {
        get
        {
            var res = Input.mousePosition;
            res.y = Screen.height - res.y;

            return res;
        }
    }

    public static Int32 MouseButton
    {
        get
        {
            // 1 while the right mouse button is held, otherwise 0.
            return Input.GetMouseButton (1) ? 1 : 0;
        }
    }

    public static List<KeyCode> KeysUp ()
    {
        var res = new List<KeyCode>();
        // Scans every KeyCode value on each call.
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
        {
            if (Input.GetKeyUp (key))
                res.Add (key);
        }

        return res;
    }
}
