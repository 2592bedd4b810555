/*
 * Builds the options dialog as one UI tree: a dimming shader, and a window with a close button and
 * a scroll view whose container holds the sound, video, controls and delete-progress panels, each
 * placed by fixed local offsets. Buttons, sliders and toggles are hooked to OptionsDialog's
 * handlers by method name, and the dialog's fields are filled with the made parts. KeyPanel builds
 * the binding row the dialog keeps as its prefab. At places a control after it is made and hands
 * it back, so making, placing and storing fit in one expression.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The options dialog prefab, shared by the menu and the level: sound, video and control settings,
/// the language list, the key binding rows (made from the key panel prefab) and progress deletion,
/// each control wired to the handler OptionsDialog has for it.
/// </summary>
public static class OptionsScene
{
	public static OptionsDialog Dialog()
	{
		var dialog = Ui<OptionsDialog>("OptionsDialog", null);
		dialog.shader = Ui<Image>("Shader", dialog.transform);
		// Black at 0.6 alpha, so whatever is behind the dialog shows through dimmed.
		dialog.shader.color = new Color(0, 0, 0, 0.6f);
		// The window is the dialog's root transform, and the close button and scroll view are its
		// children, so they move with it.
		dialog.rootTransform = Ui("Window", dialog.transform).GetComponent<RectTransform>();
		var w = dialog.rootTransform.transform;
		Button("CloseButton", w, dialog, "OnCloseButtonClick", 420, 460);
		dialog.scrollRect = Ui<ScrollRect>("Scroll", w);
		dialog.container = Ui("Container", dialog.scrollRect.transform).GetComponent<RectTransform>();
		var c = dialog.container.transform;

		Label("SoundSettings", c, 0, 420);
		Label("Effects", c, -200, 380);
		// Each slider sits at x = 100 on the same y as its label at x = -200.
		dialog.soundSlider = At(Slider("EffectsSlider", c, dialog, "OnEffectsSliderValueChanged"), 100, 380);
		Label("Music", c, -200, 340);
		dialog.musicSlider = At(Slider("MusicSlider", c, dialog, "OnMusicSliderValueChanged"), 100, 340);

		dialog.videoPanel = Ui("VideoPanel", c, 0, 280).GetComponent<RectTransform>();
		var v = dialog.videoPanel.transform;
		Label("VideoSettings", v, 0, 0);
		dialog.resolutionPanel = Ui("ResolutionPanel", v, 0, -40);
		Label("Resolution", dialog.resolutionPanel.transform, -200, 0);
		// Unlike the sound sliders, the resolution and quality sliders are given an explicit 0 to
		// 1 range and a further true flag.
		dialog.resolutoinSlider = At(Slider("ResolutionSlider", dialog.resolutionPanel.transform, dialog, "OnResolutionSliderValueChanged", 0, 1, true), 100, 0);
		dialog.resolutionValue = Text("ResolutionValue", dialog.resolutionPanel.transform, 300, 0);
		dialog.fullscreenToggle = At(Toggle("FullscreenToggle", v, null, null), -200, -80);
		Label("Fullscreen", dialog.fullscreenToggle.transform, 40, 0);
		dialog.qualityPanel = Ui("QualityPanel", v, 0, -120);
		Label("Quality", dialog.qualityPanel.transform, -200, 0);
		dialog.qualitySlider = At(Slider("QualitySlider", v, dialog, "OnQualitySliderValueChanged", 0, 1, true), 100, -120);
		dialog.qualityValue = Label("QualityGood", v, 300, -120, "QualityValue");
		dialog.colorblindToggle = At(Toggle("ColorblindToggle", v, dialog, "OnColorblindToggleValueChanged"), -200, -160);
		Label("ColorblindMode", dialog.colorblindToggle.transform, 40, 0);
		var scale = Label("InterfaceScale", v, -200, -200);
		dialog.intefraceScaleSlider = At(Slider("InterfaceScaleSlider", v, dialog, "OnInterfaceScaleSliderValueChanged", 0.5f, 1.5f), 100, -200);
		// The quality slider and its value text, and the interface-scale label and slider, go to
		// the dialog as one list of four RectTransforms.
		dialog.restGraphicsControls = new List<RectTransform>
		{
			dialog.qualitySlider.GetComponent<RectTransform>(), dialog.qualityValue.GetComponent<RectTransform>(),
			scale.GetComponent<RectTransform>(), dialog.intefraceScaleSlider.GetComponent<RectTransform>(),
		};
		dialog.applyButton = Button("ApplyButton", v, dialog, "OnApplyButtonClick", 300, -240);
		Label("Apply", dialog.applyButton.transform, 0, 0);

		dialog.controlsPanel = Ui("ControlsPanel", c, 0, -20).GetComponent<RectTransform>();
		var k = dialog.controlsPanel.transform;
		Label("Controls", k, 0, 0);
		dialog.invertZoomToggle = At(Toggle("InvertZoomToggle", k, dialog, "OnInvertZoomToggleValueChanged"), -200, -40);
		Label("InvertZoom", dialog.invertZoomToggle.transform, 40, 0);
		Label("ScrollSpeed", k, -200, -80);
		dialog.scrollSpeedSlider = At(Slider("ScrollSpeedSlider", k, dialog, "OnScrollSpeedSliderValueChanged", 10, 100), 100, -80);
		var combo = Button("LanguageCombobox", k, dialog, "OnLanguageComboboxClick", 100, -120);
		Label("LocaleName", combo.transform, 0, 0);
		// Both arrows sit on the same spot of the combobox; only the down arrow starts shown.
		dialog.languageComboDownArrow = Ui<Image>("DownArrow", combo.transform, 80, 0).gameObject;
		dialog.languageComboUpArrow = Ui<Image>("UpArrow", combo.transform, 80, 0).gameObject;
		dialog.languageComboUpArrow.SetActive(false);
		// The drop-down is a child of the combobox and starts inactive. It holds a single 200 by
		// 30 language button that is made with no target or handler.
		dialog.languageDropDown = Ui("LanguageDropDown", combo.transform).GetComponent<RectTransform>();
		dialog.languageButton = Button("LanguageButton", dialog.languageDropDown, null, null).GetComponent<RectTransform>();
		dialog.languageButton.sizeDelta = new Vector2(200, 30);
		Text("Language", dialog.languageButton);
		dialog.languageDropDown.gameObject.SetActive(false);
		dialog.keysPanel = Ui("KeysPanel", k, 0, -160).GetComponent<RectTransform>();
		// Listed from inner to outer: the keys panel is a child of the controls panel, which is a
		// child of the scroll container.
		dialog.keysPanelExpandable = new List<RectTransform> { dialog.keysPanel, dialog.controlsPanel, dialog.container };
		dialog.keyPanelPrefab = Prefab(KeyPanel);

		// At y = -180, below the controls panel at y = -20.
		dialog.deleteProgressPanel = Ui("DeleteProgressPanel", c, 0, -180).GetComponent<RectTransform>();
		var d = dialog.deleteProgressPanel.transform;
		// The delete button sits at the panel's origin, and confirm and cancel share that row at x
		// = -100 and 100. They are wired to ShowDeleteConfirmation, ResetProgress and
		// HideDeleteConfirmation.
		dialog.deleteProgressButton = Button("DeleteProgressButton", d, dialog, "ShowDeleteConfirmation");
		Label("DeleteProgress", dialog.deleteProgressButton.transform, 0, 0);
		dialog.deleteProgressConfirmButton = Button("DeleteProgressConfirmButton", d, dialog, "ResetProgress", -100, 0);
		Label("Delete", dialog.deleteProgressConfirmButton.transform, 0, 0);
		dialog.deleteProgressCancelButton = Button("DeleteProgressCancelButton", d, dialog, "HideDeleteConfirmation", 100, 0);
		Label("Cancel", dialog.deleteProgressCancelButton.transform, 0, 0);
		return dialog;
	}

	/// <summary>One binding row: its title and the primary and secondary key fields.</summary>
	private static KeyBindingPanel KeyPanel()
	{
		var panel = Ui<KeyBindingPanel>("KeyBindingPanel", null);
		// Each binding row is 600 wide and 40 high.
		panel.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
		panel.title = Label("ControlMode", panel.transform, -200, 0, "Title");
		// The two key fields sit at x = 100 and 250. Only each button's image is kept, and its
		// value text is made as that image's child.
		panel.field1 = Button("Field1", panel.transform, panel, "OnField1Click", 100, 0).image;
		panel.value1 = Text("Value1", panel.field1.transform);
		panel.field2 = Button("Field2", panel.transform, panel, "OnField2Click", 250, 0).image;
		panel.value2 = Text("Value2", panel.field2.transform);
		panel.inactiveSprite = new Sprite { name = "FieldInactive" };
		panel.activeSprite = new Sprite { name = "FieldActive" };
		return panel;
	}

	/// <summary>
	/// Sets the local position with z = 0, relative to the control's parent. The Component
	/// constraint is what gives access to transform.
	/// </summary>
	private static T At<T>(T control, float x, float y) where T : Component
	{
		control.transform.localPosition = new Vector3(x, y, 0);
		return control;
	}
}
