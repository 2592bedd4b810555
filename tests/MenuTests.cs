/*
 * Drives the menu scene and the options dialog through Play's typed commands, then checks objects
 * found by name, the printed screen text, Settings and Storage. Each test opens with Play.Scene,
 * which starts on empty saved settings and progress; a test that needs saved state edits Storage
 * and reopens with Play.Again, which keeps it. Tests that change static state such as ZenMode or
 * Language put it back in a finally block, so later tests start on the defaults.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's book of seasons and the options dialog, from the menu and from a level.</summary>
public class MenuTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so null here means the object is absent or
	/// inactive.
	/// </summary>
	private static GameObject Active(string name) { return GameObject.Find(name); }

	/// <summary>
	/// One entry per direct child of the slot, each stamp being a child; a child without a Renderer
	/// gives a null entry.
	/// </summary>
	private static Renderer[] Stamps(string slot) { return Active(slot).transform.Cast<Transform>().Select(t => t.GetComponent<Renderer>()).ToArray(); }

	/// <summary>
	/// A mark counts as available when its clone carries a MenuLevelItem; the clone must be active,
	/// or Find returns null and the call throws.
	/// </summary>
	private static bool Available(string mark) { return Active(mark + "(Clone)").GetComponent<MenuLevelItem>() != null; }

	[Fact]
	public void MenuOpensOnTheFirstSeasonWithItsMarks()
	{
		var play = Play.Scene("menu");
		play.Type("wait 3");
		Assert.Contains("Name: Lake", play.Screen());
		// Counts the clones Mark1_1 to Mark1_6, so six means the whole first season is laid out.
		Assert.Equal(6, Enumerable.Range(1, 6).Count(l => Active("Mark1_" + l + "(Clone)") != null));
		Assert.True(Available("Mark1_1"));
		Assert.False(Available("Mark1_2"));
		Assert.Null(Active("Mark2_1(Clone)"));
		Assert.Null(Active("PromoBanner"));
	}

	[Fact]
	public void NewStampsAndScoreAreStampedInAndSaved()
	{
		Play.Scene("menu");
		// Edits level 0 of season 0 in memory: one stamp already shown, one new stamp and a new
		// score of 1500, and the second level is unlocked; the reopened menu sees these because
		// Play.Again keeps the saved progress.
		var level = Storage.GetLevel(0, 0);
		level.bonusesPassed.Add("NoCrashes");
		level.newBonusesPassed.Add("CollectMoney");
		level.score = 1500;
		level.newScore = true;
		Storage.GetLevel(0, 1).available = true;

		var play = Play.Again("menu");
		play.Type("wait 1");
		// After one second only the old stamp is in the first slot, and the new one has not yet
		// been stamped into the second.
		Assert.Single(Stamps("Stample001"));
		Assert.Empty(Stamps("Stample002"));
		play.Type("wait 3");
		Assert.True(Available("Mark1_2"));
		Assert.Equal("CollectMoney", Stamps("Stample002").Single().material.name);
		Assert.Contains("Score: $1500", play.Screen());
		// Once the new stamp and score have been shown, their flags are cleared, so the following
		// run has nothing new to stamp.
		Assert.Empty(Storage.GetLevel(0, 0).newBonusesPassed);
		Assert.False(Storage.GetLevel(0, 0).newScore);

		// The next run finds them saved and stamps nothing anew.
		Play.Again("menu").Type("wait 1");
		Assert.Equal(2, Stamps("Stample001").Length);
		Assert.Equal("CollectMoney", Stamps("Stample002").Single().material.name);
	}

	[Fact]
	public void PagesTurnByNextPrevAndBookmarks()
	{
		var play = Play.Scene("menu");
		// Next001 turns to the second season, whose marks replace those of the first.
		play.Type("wait 3", "click Next001", "wait 2");
		Assert.NotNull(Active("Mark2_1(Clone)"));
		Assert.Null(Active("Mark1_1(Clone)"));
		play.Type("click Prev002", "wait 2");
		Assert.NotNull(Active("Mark1_1(Clone)"));
		// The bookmark Title004 jumps straight from the first season to the fourth.
		play.Type("click Title004", "wait 4");
		Assert.NotNull(Active("Mark4_1(Clone)"));
		Assert.Null(Active("Mark2_1(Clone)"));
	}

	[Fact]
	public void FifthPageShowsThePromoBannerThatOpensItsAddress()
	{
		var play = Play.Scene("menu");
		play.Type("wait 3", "click Title005", "wait 5");
		Assert.False(The.isDLC);
		Assert.NotNull(Active("PromoBanner"));
		Assert.Null(Active("Mark4_1(Clone)"));
		// The console is captured only around the click and restored in finally, so a failing
		// click does not leave the output redirected.
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			play.Type("click PromoBanner");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("OpenURL: https://", output.ToString());
	}

	[Fact]
	public void AnAvailableMarkLoadsItsLevelOthersDoNothing()
	{
		var play = Play.Scene("menu");
		// Mark1_2 is locked on fresh progress, so clicking it starts no game.
		play.Type("wait 3", "click Mark1_2(Clone)", "wait 1");
		Assert.Null(The.Game);
		// Clicks are ignored while the options dialog is open.
		play.Type("click OptionsButton", "click Mark1_1(Clone)", "wait 1");
		Assert.Null(The.Game);
		// With the dialog closed, the available Mark1_1 loads its level.
		play.Type("click CloseButton", "wait 1", "click Mark1_1(Clone)", "wait 1");
		Assert.Equal("level_1_1", SceneUtils.SceneName);
		Assert.NotNull(The.Game);
	}

	[Fact]
	public void ModeSwitchSwapsTheBooksAndTheLevelRunsInZen()
	{
		try
		{
			var play = Play.Scene("menu");
			// The switch waits for the book to open.
			play.Type("click ModeButton");
			Assert.False(The.ZenMode);
			play.Type("wait 3", "click ModeButton");
			Assert.True(The.ZenMode);
			play.Type("wait 4");
			// The cover material shows that the Zen book has replaced the normal one.
			Assert.Equal("SandboxCover", Active("Cover").GetComponent<MeshRenderer>().material.name);
			play.Type("click Mark1_1(Clone)", "wait 1");
			Assert.Equal("level_1_1", SceneUtils.SceneName);
			Assert.True(The.ZenMode);
			Assert.Null(Active("MoneyPanel"));
		}
		finally
		{
			The.ZenMode = false;
		}
	}

	[Fact]
	public void OptionsApplyAtOnceOrWithApply()
	{
		var play = Play.Scene("menu");
		play.Type("wait 3", "click OptionsButton", "wait 1");
		// The options dialog opened from the menu has no resolution panel.
		Assert.Null(Active("ResolutionPanel"));
		// These four controls take effect at once, with no Apply.
		play.Type("slider EffectsSlider 0.2", "slider MusicSlider 0.1", "slider ScrollSpeedSlider 80", "click InvertZoomToggle");
		Assert.Equal(0.2f, AudioListener.volume);
		Assert.Equal(0.1f, Active(MenuController.NAME).GetComponent<AudioSource>().volume);
		Assert.Equal(80f, Settings.ScrollSpeed);
		Assert.True(Settings.InvertZoom);

		// These three wait for Apply, though the quality label already names the new choice.
		play.Type("click ColorblindToggle", "slider InterfaceScaleSlider 1", "slider QualitySlider 2");
		Assert.Contains("QualityValue: Fantastic", play.Screen());
		Assert.False(Settings.ColorblindMode);
		play.Type("click ApplyButton");
		Assert.True(Settings.ColorblindMode);
		Assert.Equal(2, Settings.QualityLevel);
		Assert.Equal(1f, Active("UI Root").GetComponent<CanvasScaler>().scaleFactor);
		// The Apply button hides once nothing is left to apply.
		Assert.Null(Active("ApplyButton"));

		play.Type("click CloseButton", "wait 1");
		// Closing destroys the dialog's clone rather than only hiding it.
		Assert.False(OptionsDialog.Visible);
		Assert.Null(Active("OptionsDialog(Clone)"));
	}

	[Fact]
	public void InGameSettingsSwitchLanguageOfEveryLabel()
	{
		try
		{
			var play = Play.Scene("level_1_1");
			// BeginButton closes the briefing, MenuButton opens the level's menu dialog, and
			// SettingsButton opens the options from it.
			play.Type("wait 1", "click BeginButton", "click MenuButton", "click SettingsButton", "wait 1");
			Assert.True(OptionsDialog.Visible);
			// The number after the clone name picks which of the language buttons is clicked.
			play.Type("click LanguageCombobox", "click LanguageButton(Clone) 2");
			Assert.Equal(Locale.Locales.Russian, Settings.Language);
			Assert.Null(Active("LanguageDropDown"));
			var screen = play.Screen();
			Assert.Contains("Effects: Эффекты", screen);
			Assert.Contains("Year: янв 1830", screen);
			// Tooltips are rebuilt from the current Locale text with the bound key appended in
			// brackets.
			Assert.Equal(Locale.TooltipBuildButton + " [W]", Active("BuildButton").GetComponent<Tooltip>().text);
			play.Type("click LanguageCombobox", "click LanguageButton(Clone) 7");
			Assert.Contains("ColorblindMode: Modo para daltónicos", play.Screen());

			play.Type("click CloseButton", "wait 1");
			// Options closed from a level go back to the menu dialog that opened them.
			Assert.True(MenuDialog.Visible);
		}
		finally
		{
			Settings.Language = Locale.Locales.English;
		}
	}

	[Fact]
	public void KeyBindingIsSavedUsedAtOnceAndNamedInTooltips()
	{
		var play = Play.Scene("level_1_1");
		play.Type("wait 1", "click BeginButton", "click MenuButton", "click SettingsButton", "wait 1");
		// Clicking Field1 and then pressing B binds B to build mode, and its value label shows the
		// new key at once.
		play.Type("click Field1 2", "key B");
		Assert.Equal(KeyCode.B, Settings.GetKey(Settings.KeyBinding.BuildMode, true));
		Assert.Contains("Value1: B", play.Screen());

		// Once the dialogs are closed, B already switches the game to rail painting.
		play.Type("click CloseButton", "wait 1", "click ContinueButton", "wait 1", "key B");
		Assert.Equal(InteractionMode.RailPainting, The.Game.InteractionMode);

		// A new run builds the tooltip from the saved binding.
		Play.Again("level_1_1").Type("wait 1");
		Assert.EndsWith("[B]", Active("BuildButton").GetComponent<Tooltip>().text);
	}

	[Fact]
	public void DeleteProgressAsksThenResetsOrKeeps()
	{
		var play = Play.Scene("menu");
		// Unlocks a second level so that a reset has progress to clear.
		Storage.GetLevel(0, 1).available = true;
		play.Type("wait 3", "click OptionsButton", "wait 1");
		Assert.Contains("DeleteProgress: Clear game progress", play.Screen());
		play.Type("click DeleteProgressButton");
		Assert.NotNull(Active("DeleteProgressConfirmButton"));
		play.Type("click DeleteProgressCancelButton");
		Assert.Null(Active("DeleteProgressConfirmButton"));
		Assert.True(Storage.GetLevel(0, 1).available);

		// Confirming closes the options and leaves only the first level available.
		play.Type("click DeleteProgressButton", "click DeleteProgressConfirmButton", "wait 3");
		Assert.False(OptionsDialog.Visible);
		Assert.True(Available("Mark1_1"));
		Assert.False(Available("Mark1_2"));
	}

	[Fact]
	public void QuitClosesTheBookAndFades()
	{
		// Quit ends the process once the fade is over, so this looks only at its first 0.3 s.
		var play = Play.Scene("menu");
		// The fade is checked mid-way: the alpha must lie strictly between 0.3 and 0.9.
		play.Type("wait 3", "click QuitButton", "wait 0.3");
		Assert.True(Active(MenuController.NAME).GetComponent<Animation>().IsPlaying("Close0"));
		Assert.InRange(Active("Fader").GetComponent<Image>().color.a, 0.3f, 0.9f);
	}
}
