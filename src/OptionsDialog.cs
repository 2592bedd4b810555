/*
 * Runs the options screen as a single reused instance. The static Show creates the dialog from the
 * menu or in-game prefab on first use, reparents and reactivates it, slides it up while fading in
 * the shader, and refills every control from Settings. Volume, scroll speed, invert zoom and
 * language are written to Settings as soon as they change. Resolution, fullscreen, quality,
 * colorblind mode and interface scale wait for Apply, and Update shows the Apply button only while
 * one of them differs from Settings. Closing tweens the panel away and deactivates it, and when it
 * was opened outside the menu, it reopens the in-game menu dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class OptionsDialog : MonoBehaviour {
	/// <summary>
	/// Show creates a dialog only while this is null, so later opens reuse the same object and its
	/// already-adjusted layout.
	/// </summary>
	private static RectTransform instance;

	public RectTransform rootTransform;

	public Image shader;
	public Button applyButton;

	public Slider soundSlider;
	public Slider musicSlider;

	public Slider resolutoinSlider;
	public Text resolutionValue;
	public Slider qualitySlider;
	public Slider intefraceScaleSlider;
	public Localize qualityValue;
	public Toggle colorblindToggle;

	public Toggle fullscreenToggle;

	public Toggle invertZoomToggle;
	public Slider scrollSpeedSlider;

	public RectTransform keysPanel;
	public List<RectTransform> keysPanelExpandable;
	public KeyBindingPanel keyPanelPrefab;
	private List<KeyBindingPanel> keyBindingPanels = new List<KeyBindingPanel>();

	public GameObject languageComboDownArrow, languageComboUpArrow;
	public RectTransform languageDropDown;
	public RectTransform languageButton;

	public RectTransform deleteProgressPanel;
	public Button deleteProgressButton;
	public Button deleteProgressConfirmButton, deleteProgressCancelButton;

	public GameObject resolutionPanel;
	public GameObject qualityPanel;

	public List<RectTransform> restGraphicsControls;
	public RectTransform videoPanel;
	public RectTransform controlsPanel;

	public RectTransform container;

	public static event It.Action Shown, Hidden;

	public ScrollRect scrollRect;

	private Color initialColor;

	private IList<Resolution> _resolutions;
	private IList<string> _qualityNames;

	private static bool _visible = false;
	public static bool Visible { get { return _visible; } }
	/// <summary>
	/// Records whether the last Show came from the main menu; it chooses the prefab and decides
	/// whether closing reopens the in-game menu dialog.
	/// </summary>
	private static bool _menu = false;

	/// <summary>
	/// Toggles the language list. On the first open it builds one button per Locale.Locales value
	/// from the languageButton template and then destroys the template, so later opens only show
	/// and hide the list.
	/// </summary>
	public void OnLanguageComboboxClick() {
		if (languageDropDown.gameObject.activeSelf) {
			languageDropDown.gameObject.SetActive(false);
			languageComboDownArrow.SetActive(true);
			languageComboUpArrow.SetActive(false);
		}
		else {
			if (languageButton) {
				var template = languageButton.gameObject;
				// Buttons stack downward below a 3-unit top margin, each one button height below
				// the previous; with two locales of height 30 they sit at -33 and -63.
				float h = -3;
				foreach (Locale.Locales loc in Enum.GetValues(typeof(Locale.Locales))) {
					GameObject go = Instantiate(template);
					RectTransform rt = go.GetComponent<RectTransform>();
					rt.SetParent(languageButton.transform.parent, false);
					h -= rt.sizeDelta.y;
					rt.SetAnchoredPositionY(h);

					Button b = go.GetComponent<Button>();
					// Each button gets its own handler object, so its listener remembers which
					// locale it stands for.
					var handler = new LanguageClickHandler(this, loc);
					b.onClick.AddListener(handler.HandleLanguageClick);

					Text t = rt.GetChild(0).GetComponent<Text>();
					t.text = Locale.translation[loc]["LocaleName"];
				}

				var size = languageDropDown.sizeDelta;
				// The list height covers every button plus 3 units below the last one; in the
				// example above, -(-63 - 3) = 66.
				size.y = -(h - 3);
				languageDropDown.sizeDelta = size;

				Destroy(languageButton.gameObject);
				languageButton = null;
			}


			languageDropDown.gameObject.SetActive(true);
			languageComboDownArrow.SetActive(false);
			languageComboUpArrow.SetActive(true);
		}
	}

	public static void Show(Transform parent, bool menu) {
		_menu = menu;
		var instanceExists = instance != null;
		if (!instanceExists) {
			OptionsDialog prefab = menu ? MenuController.instance.optionsDialogPrefab
											: UIRoot.instance.optionsDialogPrefab;
			GameObject go = Instantiate(prefab.gameObject);
			instance = go.GetComponent<RectTransform>();
		}
		// The parent can differ between calls, and passing false keeps the prefab's local layout
		// under the new parent.
		instance.SetParent(parent, false);
		instance.gameObject.SetActive(true);

		OptionsDialog d = instance.GetComponent<OptionsDialog>();
		// The shader colour is captured only from a fresh instance, because the close tween leaves
		// it fully transparent and a later capture would fade in to nothing.
		if (!instanceExists) {
			d.initialColor = d.shader.color;
		}

		d.FadeIn();

		if (Shown != null) Shown();
		_visible = true;

		// Hotkeys stay blocked until OnCloseButtonClick clears the flag.
		HotKeys.InputBlocked = true;
	}

	Color fadeInTweenerTargetColor;
	Vector2 fadeInTweenerTargetPosition;
	Vector2 fadeInTweenerSourcePosition;
	void FadeIn() {
		fadeInTweenerTargetColor = initialColor;
		// The panel rises from two screen heights below its anchor to 20 units below it.
		fadeInTweenerTargetPosition = Vector2.up * -20;
		fadeInTweenerSourcePosition = new Vector2(0, -Screen.height*2);
		rootTransform.anchoredPosition = fadeInTweenerSourcePosition;
		Tweener.Start(0.5f, FadeInTweener);

		// Controls are refilled from Settings on every open, so changes that were never applied
		// during a previous open are discarded.
		InitializeControls();
	}
	void FadeInTweener(float t) {
		shader.color = Color.Lerp(new Color(0,0,0,0), fadeInTweenerTargetColor, t);
		rootTransform.anchoredPosition = Vector2.Lerp(fadeInTweenerSourcePosition, fadeInTweenerTargetPosition, t);
	}

	void InitializeControls() {
		soundSlider.value = Settings.SoundVolume;
		musicSlider.value = Settings.MusicVolume;
		scrollSpeedSlider.value = Settings.ScrollSpeed;

		// Entries sharing a width and height are collapsed to the first one, so the slider steps
		// through distinct sizes only.
		_resolutions = new List<Resolution>();
		var all = Settings.Resolutions;
		for (int i = 0; i < all.Count; i++) {
			var r = all[i];
			var already = false;
			foreach (var e in _resolutions) {
				already = e.width == r.width && e.height == r.height;
				if (already) {
					break;
				}
			}
			if (!already) {
				_resolutions.Add(r);
			}
		}

		int curX = Settings.ResolutionX;
		int curY = Settings.ResolutionY;

		if (_resolutions.Count > 0) {
			resolutoinSlider.maxValue = _resolutions.Count - 1;
			resolutionPanel.SetActive(true);
			qualityPanel.SetActive(true);
		}
		else if (resolutoinSlider.gameObject.activeSelf) {
			resolutoinSlider.gameObject.SetActive(false);
			resolutionPanel.SetActive(false);
			fullscreenToggle.gameObject.SetActive(false);
			qualityPanel.SetActive(false);

			// The colorblind toggle and Apply button move up 45, the remaining graphics controls
			// move up 90, and the video panel, container, controls and delete panels move or
			// shrink by the combined 135.
			colorblindToggle.transform.localPosition += new Vector3(0, 45, 0);
			var movement = 90f;
			for (int i = 0; i < restGraphicsControls.Count; i++) {
				var control = restGraphicsControls[i];
				Vector3 pos = control.localPosition;
				pos.y += movement;
				control.localPosition = pos;
			}
			Vector2 size = videoPanel.sizeDelta;
			size.y -= (movement + 45);
			videoPanel.sizeDelta = size;
			var controlsPos = controlsPanel.localPosition;
			controlsPanel.localPosition = controlsPos + new Vector3(0, 45 + 90, 0);
			var deletePosition = deleteProgressPanel.localPosition;
			deleteProgressPanel.localPosition = deletePosition + new Vector3(0, 45 + 90, 0);
			applyButton.transform.localPosition += new Vector3(0, 45, 0);
			size = container.sizeDelta;
			size.y -= movement + 45;
			container.sizeDelta = size;
		}

		// If the current resolution is not in the list, the slider keeps the value it already had.
		for (int i = 0; i < _resolutions.Count; i++) {
			var res = _resolutions[i];
			if (curX == res.width && curY == res.height) {
				resolutoinSlider.value = i;
				break;
			}
		}

		// The quality slider indexes QualitySettings.names directly, so its value is the quality
		// level index.
		_qualityNames = QualitySettings.names;
		qualitySlider.maxValue = _qualityNames.Count - 1;
		qualitySlider.value = Settings.QualityLevel;

		fullscreenToggle.isOn = Settings.Fullscreen;
		colorblindToggle.isOn = Settings.ColorblindMode;
		invertZoomToggle.isOn = Settings.InvertZoom;
		intefraceScaleSlider.value = Settings.InterfaceScale;

		// The labels are refreshed explicitly, because a slider set to the value it already holds
		// raises no change event.
		OnResolutionSliderValueChanged();
		OnQualitySliderValueChanged();
		OnInterfaceScaleSliderValueChanged();

		HideDeleteConfirmation();

		scrollRect.verticalNormalizedPosition = 1;
	}

	/// <summary>
	/// Builds one KeyBindingPanel per Settings.KeyBinding value, stacked downward from 0. The final
	/// y is minus their total height, which is added to each expandable panel's height and moves
	/// the delete-progress panel down by the same amount.
	/// </summary>
	void Start() {
		var y = 0f;
		foreach (Settings.KeyBinding key in
						Enum.GetValues(typeof(Settings.KeyBinding))) {
			var panel = Instantiate(keyPanelPrefab.gameObject).GetComponent<KeyBindingPanel>();
			panel.keyBinding = key;
			panel.title.text = key.ToString();
			panel.title.ProcessLocale();
			panel.transform.SetParent(keysPanel.transform, false);
			var pRect = panel.GetComponent<RectTransform>();
			pRect.SetAnchoredPositionY(y);
			y -= pRect.rect.height;

			keyBindingPanels.Add(panel);
		}
		foreach (var panel in keysPanelExpandable) {
			var size = panel.sizeDelta;
			size.y -= y;
			panel.sizeDelta = size;
		}

		deleteProgressPanel.SetAnchoredPositionY(
			deleteProgressPanel.anchoredPosition.y + y);
	}

	public void ShowDeleteConfirmation() {
		deleteProgressButton.gameObject.SetActive(false);
		deleteProgressConfirmButton.gameObject.SetActive(true);
		deleteProgressCancelButton.gameObject.SetActive(true);
	}

	public void HideDeleteConfirmation() {
		deleteProgressButton.gameObject.SetActive(true);
		deleteProgressConfirmButton.gameObject.SetActive(false);
		deleteProgressCancelButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// No close tween runs here, so the visible flag is reset directly before the menu scene loads.
	/// </summary>
	public void ResetProgress() {
		Storage.ResetPropgress();
		_visible = false;
		SceneUtils.LoadScene("menu");
	}

	public void OnApplyButtonClick() {
		// The size or fullscreen mode is reapplied only when either differs from Settings, and
		// each other setting is written only when it changed.
		if (_resolutions.Count > 0) {
			var res = _resolutions[(int)resolutoinSlider.value];
			if (res.width != Settings.ResolutionX
					|| res.height != Settings.ResolutionY
					|| fullscreenToggle.isOn != Settings.Fullscreen) {
				Settings.SetResolution(res.width, res.height, fullscreenToggle.isOn, false);
			}
		}
		int quality = (int)qualitySlider.value;
		if (Settings.QualityLevel != quality) {
			Settings.QualityLevel = quality;
		}

		if (Settings.ColorblindMode != colorblindToggle.isOn) {
			Settings.ColorblindMode = colorblindToggle.isOn;
		}

		if (Settings.InterfaceScale != intefraceScaleSlider.value) {
			Settings.InterfaceScale = intefraceScaleSlider.value;
		}
	}

	/// <summary>
	/// Requires that Show has run at least once, since it goes through the stored instance.
	/// </summary>
	public static void Hide() {
		instance.GetComponent<OptionsDialog>().OnCloseButtonClick();
	}

	public void OnCloseButtonClick() {
		// The panel first snaps to its anchor, then eases two screen heights down while the shader
		// fades from its current colour to transparent.
		fadeOutTweenerSourceColor = shader.color;
		fadeOutTweenerSourcePosition = Vector2.zero;
		fadeOutTweenerTargetPosition = new Vector2(0, -Screen.height*2);
		rootTransform.anchoredPosition = fadeOutTweenerSourcePosition;
		Tweener.Start(0.5f, FadeOutTweener, Tweener.QuadEaseIn);

		// The Hidden event, the visible flag and the input unblock all take effect at once, not
		// when the tween ends.
		if (Hidden != null) Hidden();
		_visible = false;

		HotKeys.InputBlocked = false;
		if (!_menu) {
			MenuDialog.Show(UIRoot.instance.dialogsLayer);
		}
	}

	Color fadeOutTweenerSourceColor;
	Vector2 fadeOutTweenerSourcePosition;
	Vector2 fadeOutTweenerTargetPosition;
	void FadeOutTweener(float t, Tweener.Info info) {
		shader.color = Color.Lerp(fadeOutTweenerSourceColor, new Color(0,0,0,0), t);
		rootTransform.anchoredPosition = Vector3.Lerp(fadeOutTweenerSourcePosition, fadeOutTweenerTargetPosition, t);
		if (info.last) {
			// The object is deactivated rather than destroyed, so the next Show reuses it.
			gameObject.SetActive(false);
		}
	}

	public void OnEffectsSliderValueChanged() {
		Settings.SoundVolume = soundSlider.value;
	}

	public void OnMusicSliderValueChanged() {
		Settings.MusicVolume = musicSlider.value;
	}

	public void OnResolutionSliderValueChanged() {
		if (_resolutions.Count > 0) {
			var res = _resolutions[(int)resolutoinSlider.value];
			// Locale.ResolutionPattern receives the width and height as format arguments 0 and 1.
			resolutionValue.text = String.Format(
				Locale.ResolutionPattern,
				res.width, res.height);
		}
	}

	public void OnQualitySliderValueChanged() {
		var name = _qualityNames[(int)qualitySlider.value];
		// For a level named High, the Localize text becomes QualityHigh before ProcessLocale runs
		// on it.
		qualityValue.text = "Quality" + name;
		qualityValue.ProcessLocale();
	}

	public void OnInterfaceScaleSliderValueChanged() {

	}

	public void OnColorblindToggleValueChanged() {
	}

	public void OnInvertZoomToggleValueChanged() {
		Settings.InvertZoom = invertZoomToggle.isOn;
	}

	/// <summary>
	/// Each frame, the pending control values are compared with Settings. With no resolution list,
	/// a Resolution built from the current settings makes the size part of the comparison equal.
	/// </summary>
	void Update() {
		Resolution res;
		if (_resolutions.Count > 0) {
			res = _resolutions[(int)resolutoinSlider.value];
		} else {
			res = new Resolution();
			res.width = Settings.ResolutionX;
			res.height = Settings.ResolutionY;
		}
		var quality = (int)qualitySlider.value;
		var enabled = res.width != Settings.ResolutionX
					|| res.height != Settings.ResolutionY
					|| fullscreenToggle.isOn != Settings.Fullscreen
					|| quality != Settings.QualityLevel
					|| colorblindToggle.isOn != Settings.ColorblindMode
					|| intefraceScaleSlider.value != Settings.InterfaceScale;
		applyButton.gameObject.SetActive(enabled);
	}

	public void OnScrollSpeedSliderValueChanged() {
		Settings.ScrollSpeed = scrollSpeedSlider.value;
	}

	/// <summary>
	/// Choosing a language writes it to Settings and calls the combobox click again, which closes
	/// the open list.
	/// </summary>
	private class LanguageClickHandler {
		Locale.Locales locale;
		OptionsDialog dialog;

		public LanguageClickHandler(OptionsDialog dialog
									, Locale.Locales locale) {
			this.locale = locale;
			this.dialog = dialog;
		}

		public void HandleLanguageClick() {
			Settings.Language = locale;
			dialog.OnLanguageComboboxClick();
		}
	}

	struct KeyBinding {
		public KeyCode value1, value2;
		public Settings.KeyBinding key;
	}
}
