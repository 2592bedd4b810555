/*
 * Runs the main menu screen: the classic or sandbox mode toggle, the version line, tooltip setup,
 * scaling and the full-screen fader. FadeOut removes the pass-through filter so the fader catches
 * clicks. It then darkens over 0.5 s and runs the callback on the last frame. FadeIn clears the
 * fader over 1 s and then restores the pass-through filter before its callback. Both fades turn
 * off mode switching.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuUI : MonoBehaviour
{
	public Image modeImage;
	public Sprite classicSprite;
	public Sprite sandboxSprite;
	public Text sandboxText;
	public Text classicText;
	public Text versionLabel;
	public Image fader;
	public Text faderText;
	public TooltipPrototype tooltipPrototype;
	public MenuController controller;
	[HideInInspector]
	public static bool canSwitchMode;
	private int _screenWidth;

	private void Awake()
	{
		Settings.InterfaceScaleChanged += OnScaleChanged;
	}

	private void Start()
	{
		versionLabel.text = string.Format(Locale.UsageDisclaimer, The.version);
		// A copy of the tooltip prototype is created and bound to this menu's RectTransform.
		TooltipPrototype.Init(Instantiate(tooltipPrototype.gameObject).GetComponent<TooltipPrototype>(), GetComponent<RectTransform>());
		UpdateUI();
		OnScaleChanged();
	}

	private void OnDestroy()
	{
		Settings.InterfaceScaleChanged -= OnScaleChanged;
	}

	private void OnScaleChanged()
	{
		UIRoot.FixScale(gameObject);
	}

	public void OnModeChanged()
	{
		if (canSwitchMode)
		{
			The.ZenMode = !The.ZenMode;
			UpdateUI();
			controller.SwapBooks();
		}
	}

	private void UpdateUI()
	{
		// Zen mode is shown as the sandbox choice, and the selected label gets the darker text
		// color.
		modeImage.sprite = The.ZenMode ? sandboxSprite : classicSprite;
		classicText.color = new Color32(83, 77, 68, 255);
		sandboxText.color = new Color32(83, 77, 68, 255);
		if (The.ZenMode)
		{
			sandboxText.color = new Color32(43, 43, 43, 255);
		}
		else
		{
			classicText.color = new Color32(43, 43, 43, 255);
		}
	}

	public void FadeOut(It.Action callback)
	{
		canSwitchMode = false;
		Destroy(fader.gameObject.GetComponent<IgnorePointerEvents>());
		fadeOutTweenerCallback = callback;
		Tweener.Start(0.5f, FadeOutTweener);
	}

	private It.Action fadeOutTweenerCallback;

	private void FadeOutTweener(float t, Tweener.Info info)
	{
		fader.color = new Color(0f, 0f, 0f, t);
		faderText.color = new Color(1f, 1f, 1f, t);
		if (info.last && fadeOutTweenerCallback != null)
		{
			fadeOutTweenerCallback();
		}
	}

	public void FadeIn(It.Action callback)
	{
		canSwitchMode = false;
		fadeInTweenerCallback = callback;
		Tweener.Start(1f, FadeInTweener);
	}

	private It.Action fadeInTweenerCallback;

	private void FadeInTweener(float t, Tweener.Info info)
	{
		fader.color = new Color(0f, 0f, 0f, 1f - t);
		// The caption stays hidden for the whole fade-in.
		faderText.color = new Color(1f, 1f, 1f, 0f);
		if (info.last)
		{
			// The filter added at runtime rejects raycasts, so clicks pass through the cleared
			// fader.
			fader.gameObject.AddComponent<IgnorePointerEvents>();
			if (fadeInTweenerCallback != null)
			{
				fadeInTweenerCallback();
			}
		}
	}

	public void OnPromoBannerClick()
	{
		Application.OpenURL("https://www.gog.com/game/train_valley_2");
	}
}
