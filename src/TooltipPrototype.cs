/*
 * A single shared tooltip view that Tooltip components place next to their target rectangle. Show
 * sizes the body to the text, centres it on the target's bottom edge, pushes it back inside the
 * screen horizontally and mirrors it vertically for targets in the upper half of the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TooltipPrototype:MonoBehaviour
{
	static TooltipPrototype _instance;

	public Image body;
	public Image handle;
	public Text text;

	public static TooltipPrototype instance
	{
		get
		{
			return _instance;
		}
	}

	public static void Init(TooltipPrototype tooltip, RectTransform holder)
	{
		_instance = tooltip;
		instance.Hide();
		tooltip.transform.SetParent(holder, false);
	}

	public void Show(Vector3[] worldCorners, string message)
	{
		var rect = GetComponent<RectTransform>();
		
		text.text = message;

		var sizeTransform = body.GetComponent<RectTransform>();

		var size = sizeTransform.sizeDelta;

		size.x = text.preferredWidth + 20;
		size.y = text.preferredHeight + 8;

		sizeTransform.sizeDelta = size;

		rect.position = MathUtils.Round((worldCorners[0] + worldCorners[3]) * 0.5f);

		// This reuses the caller's array, overwriting it with the resized body's corners.
		sizeTransform.GetWorldCorners(worldCorners);


		// get out of screen bounds
		{
			float dX = 0;

			if (worldCorners[0].x < 0)
			{
				// Shifts the body 5 pixels clear of the screen edge: a left corner at -12 gives dX
				// 17. The handle moves by -dX so it still points at the target.
				dX = -worldCorners[0].x + 5;
			}
			else if (worldCorners[3].x > Screen.width)
			{
				dX = Screen.width - worldCorners[3].x - 5;
			}

			dX = Mathf.Round(dX);

			rect.MoveAnchoredPositionX(dX);
			handle.GetComponent<RectTransform>().SetAnchoredPositionX(-dX);
		}

		if (rect.position.y < Screen.height * 0.5f) // get above
		{
			body.transform.localScale = new Vector3(1, 1, 1);
			text.transform.localScale = new Vector3(1, 1, 1);
		}
		else // get below
		{
			// In the upper half, body and text are mirrored so the body hangs downward, and the
			// root drops by twice the body height.
			body.transform.localScale = new Vector3(1, -1, 1);
			text.transform.localScale = new Vector3(1, -1, 1);
			rect.position -= Vector3.up * (worldCorners[2].y - worldCorners[0].y) * 2;
		}

		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
