/*
 * Shows the in-game menu as one shared instance made from a prefab on first use. Show and close
 * slide the panel and fade the backdrop over 0.5 s. They also pause or unpause the game and block
 * or unblock hotkeys. Visible needs both the static flag and a live instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuDialog : MonoBehaviour
{
	private static RectTransform instance;
	public RectTransform rootTransform;
	public Image shader;
	private Color _initialColor;
	private bool _showSettings;

	public static bool Visible
	{
		get
		{
			return _visible && instance;
		}
	}

	public static void Show(Transform parent)
	{
		bool instanceExists = instance != null;
		if (!instanceExists)
		{
			var go = Instantiate(UIRoot.instance.menuDialogPrefab.gameObject);
			instance = go.GetComponent<RectTransform>();
		}
		instance.SetParent(parent, false);
		instance.gameObject.SetActive(true);
		var md = instance.GetComponent<MenuDialog>();
		// The backdrop color is captured only on first creation, because a fade-out leaves it
		// transparent.
		if (!instanceExists)
		{
			md._initialColor = md.shader.color;
		}
		md.FadeIn();
		_visible = true;
		HotKeys.InputBlocked = true;
	}

	private void FadeIn()
	{
		The.Game.Paused = true;
		fadeInTweenerTargetColor = _initialColor;
		fadeInTweenerTargetPosition = Vector2.zero;
		// The panel starts two screen heights below center and slides up to the origin.
		fadeInTweenerSourcePosition = new Vector2(0f, -Screen.height * 2);
		rootTransform.anchoredPosition = fadeInTweenerSourcePosition;
		Tweener.Start(0.5f, FadeInTweener);
	}

	private Color fadeInTweenerTargetColor;
	private Vector2 fadeInTweenerTargetPosition;
	private Vector2 fadeInTweenerSourcePosition;

	private void FadeInTweener(float t)
	{
		shader.color = Color.Lerp(new Color(0f, 0f, 0f, 0f), fadeInTweenerTargetColor, t);
		rootTransform.anchoredPosition = Vector2.Lerp(fadeInTweenerSourcePosition, fadeInTweenerTargetPosition, t);
	}

	public static void Hide()
	{
		if (instance)
			instance.GetComponent<MenuDialog>().OnCloseButtonClick();
	}

	public void OnCloseButtonClick()
	{
		fadeOutTweenerSourceColor = shader.color;
		fadeOutTweenerSourcePosition = Vector2.zero;
		fadeOutTweenerTargetPosition = new Vector2(0f, -Screen.height * 2);
		rootTransform.anchoredPosition = fadeOutTweenerSourcePosition;
		// The game unpauses and hotkeys return at once, while the panel is deactivated only on the
		// last tween frame.
		Tweener.Start(0.5f, FadeOutTweener, Tweener.QuadEaseIn);
		_visible = false;
		HotKeys.InputBlocked = false;
		The.Game.Paused = false;
	}

	private Color fadeOutTweenerSourceColor;
	private Vector2 fadeOutTweenerSourcePosition;
	private Vector2 fadeOutTweenerTargetPosition;

	private void FadeOutTweener(float t, Tweener.Info info)
	{
		shader.color = Color.Lerp(fadeOutTweenerSourceColor, new Color(0f, 0f, 0f, 0f), t);
		rootTransform.anchoredPosition = Vector3.Lerp(fadeOutTweenerSourcePosition, fadeOutTweenerTargetPosition, t);
		if (info.last)
		{
			gameObject.SetActive(false);
		}
	}

	private static bool _visible;

	public void OnRestartButtonClick()
	{
		The.Game.Restart();
	}

	public void OnSettingsButtonClick()
	{
		Hide();
		OptionsDialog.Show(UIRoot.instance.dialogsLayer, false);
		// This pause is needed because Hide above just unpaused the game.
		The.Game.Paused = true;
	}

	public void OnQuitButtonClick()
	{
		The.Game.ToMap();
	}
}
