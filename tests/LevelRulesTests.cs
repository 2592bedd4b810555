/*
 * Plays level_1_2 and a few other levels to check the rules around play: the yearly tax and its
 * receipt, crashes, bankruptcy, victory and free play, the in-game menu, objectives, the camera,
 * tooltips, zen mode and the money cheat. Begin loads a scene and starts it, and the tests then
 * drive it with Play.Type and read the shared The.Game, EngineLoop.Objects and the UI roots. The
 * Cheat sequence is fed through Play.Type like any other commands, and tests that turn on
 * The.ZenMode reset it in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level's rules: years and taxes, crashes, the end of a level, objectives, menu, camera, tooltips, zen mode, cheats.</summary>
public class LevelRulesTests
{
	/// <summary>
	/// Presses R, I, C and H in that order, holds them for 0.02 s, then releases them in reverse
	/// order. Money moves from 30000 to 50000, so the hold adds 20000 in all.
	/// </summary>
	private static readonly string[] Cheat = { "hold R", "hold I", "hold C", "hold H", "wait 0.02", "release H", "release C", "release I", "release R" };

	/// <summary>
	/// Waits 1 s before clicking Begin, so the briefing's button is in place first.
	/// </summary>
	private static Play Begin(string scene = "level_1_2")
	{
		var play = Play.Scene(scene);
		play.Type("wait 1", "click BeginButton");
		return play;
	}

	/// <summary>
	/// Takes the most recent object with that name, or null when there is none; the free-play test
	/// relies on that null.
	/// </summary>
	private static GameObject Active(string name) { return EngineLoop.Objects.LastOrDefault(o => o.name == name); }

	/// <summary>
	/// Counts any object whose name starts with "Crater", so clones are counted too.
	/// </summary>
	private static int Craters() { return EngineLoop.Objects.Count(o => o.name.StartsWith("Crater")); }

	[Fact]
	public void EachYearChargesTheTaxAndTheReceiptShowsTheNextOneWhenItsAnimationEnds()
	{
		var play = Begin();
		// Two frames of the cheat keys: 20000 income this year.
		play.Type("wait 2");
		play.Type(Cheat);
		// The receipt shows 2000 as this year's tax after the 20000 income.
		Assert.Contains("Tax: Annual tax: -$2000", play.Screen());

		play.Type("wait 15");
		Assert.Equal(1831, (int)The.Game.Year);
		// Start money plus the cheat's 20000, minus the 2000 tax charged at the year's turn.
		Assert.Equal(30000 + 20000 - 2000, The.Game.Money.Value);
		// After the receipt's animation, it shows the next year's tax of 1000.
		Assert.Contains("Tax: Annual tax: -$1000", play.Screen());
	}

	[Fact]
	public void TrainsThatMeetCrashBreakTheRailsAndAreRecycled()
	{
		var play = Begin();
		// Lays a track from Teal's rail end at (6,5) to (15,5), then switches to train control.
		play.Type("click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 15 5", "lift", "wait 3", "click ControlButton", "wait 3");
		// One added train a depot: Teal, Blue, Yellow, then Red; Teal's and Red's meet on the track.
		for (var i = 0; i < 4; i++)
			play.Type("click AddTrainButton", "wait 5.1");
		// Depots 0 and 2 in registration order each hold a waiting train.
		Assert.True(The.Game.Departators[0].TrainWaiting && The.Game.Departators[2].TrainWaiting);
		var money = The.Game.Money.Value;

		// Dispatches the first and third icons, so that their trains meet on the new track.
		play.Type("click CityButton 1", "click CityButton 3", "wait 11");
		Assert.Equal(2, The.Game.TrainsCrashed);
		Assert.True(The.Game.Money.Value < money);
		Assert.True(Craters() > 0);
		play.Type("wait 3");
		// Three seconds later both crashed trains have been removed.
		Assert.Empty(The.Game.Trains);
	}

	[Fact]
	public void TrainRunningOffTheEndOfItsRailsCrashes()
	{
		var play = Begin();
		// Waits until a train is scheduled, then dispatches it with no track beyond the depot.
		play.Type("wait 35", "click CityButton 1", "wait 6");
		Assert.Equal(1, The.Game.TrainsCrashed);
		// Start money less 2000 and 1100 charged over this play.
		Assert.Equal(30000 - 2000 - 1100, The.Game.Money.Value);
		Assert.Empty(The.Game.Trains);
	}

	[Fact]
	public void HoldingRichAddsMoneyEveryFrameAndMarksTheGameCheated()
	{
		var play = Begin();
		play.Type("wait 2");
		// Two seconds of plain play leave the cheat flag clear.
		Assert.False(The.Game.Cheated);
		play.Type(Cheat);
		Assert.True(The.Game.Cheated);
		Assert.Equal(50000, The.Game.Money.Value);
	}

	[Fact]
	public void PointingAtAToolbarButtonShowsItsTooltipWithItsKeyAfterTheDelay()
	{
		var play = Begin();
		play.Type("wait 2", "mouse 200 1040", "wait 0.5");
		Assert.DoesNotContain("Build mode", play.Screen());
		play.Type("wait 0.5");
		Assert.Contains("text: Build mode [W]", play.Screen());
		play.Type("mouse 600 600");
		Assert.DoesNotContain("Build mode", play.Screen());
		play.Type("mouse 100 1040", "wait 0.5", "mouse 600 600", "wait 1");
		Assert.DoesNotContain("Switch mode", play.Screen());
	}

	[Fact]
	public void AfterTheLevelsTimeWithNoTrainLeftVictoryShowsTheObjectivesOpensTheNextLevelAndFinishGoesToTheMenu()
	{
		var play = Play.Scene("level_1_2");
		// Shortens the level to 40 s after loading and before Begin, so the end comes within the
		// test.
		The.Game.config.levelLength = 40;
		play.Type("wait 1", "click BeginButton", "wait 42");
		// Past the level's length the game has not ended yet, so ending needs more than the clock.
		Assert.False(The.Game.Ended);

		// Sends off the train at the first icon; within 8 s none is left and victory shows.
		play.Type("click CityButton 1", "wait 8");
		var screen = play.Screen();
		Assert.Contains("Title: Mission accomplished", screen);
		Assert.Contains("Objective2: Do not allow a train to arrive at the wrong station.", screen);
		// The saved progress is read between StartSession and EndSession.
		Storage.StartSession();
		// Read from the assertion: level_1_2 is stored at season 0, level 1, and is marked passed,
		// while the next slot (0,2) becomes available.
		Assert.True(Storage.GetLevel(0, 1).passed && Storage.GetLevel(0, 2).available);
		Storage.EndSession();

		// Finish loads the menu; the 1.1 s wait covers the scene change.
		play.Type("click FinishButton", "wait 1.1");
		Assert.Equal("menu", SceneUtils.SceneName);
	}

	[Fact]
	public void ContinueGoesOnInFreePlayWhereBankruptcyEndsAsVictory()
	{
		var play = Play.Scene("level_1_2");
		The.Game.config.levelLength = 20;
		// Lets the shortened level run out, then Continue goes on in free play without pausing.
		play.Type("wait 1", "click BeginButton", "wait 22", "click ContinueButton", "wait 1");
		Assert.True(The.Game.FreePlay && !The.Game.Ended && !The.Game.Paused);
		Assert.Contains(The.Game.Departators, d => d.TrainWaiting);

		// Any money below zero in free play ends the game.
		The.Game.Money.Set(-1);
		play.Type("wait 1");
		Assert.Contains("Title: Mission accomplished", play.Screen());
		// The end dialog of free play has no Continue button.
		Assert.Null(Active("ContinueButton"));
	}

	[Fact]
	public void MoneyBelowZeroEndsInDefeatAndRestartReloadsTheLevel()
	{
		var play = Begin();
		// With 500 left, 17 s of play brings the money below zero.
		The.Game.Money.Set(500);
		play.Type("wait 17");
		var screen = play.Screen();
		Assert.Contains("Title: Mission failed", screen);
		Assert.Contains("Message: You are bankrupt.", screen);
		// The end dialog's button is labelled Restart.
		Assert.Equal("Restart", Active("RestartButton").GetComponentInChildren<UnityEngine.UI.Text>().text);

		play.Type("click RestartButton", "wait 1.1");
		Assert.False(The.Game.Ended);
		// Restarting reloads the level, so money is back at 30000 and the game is running again.
		Assert.Equal(30000, The.Game.Money.Value);
		Assert.Contains("LevelName: Lighthouse", play.Screen());
	}

	[Fact]
	public void InGameMenuOpensByEscOrItsButtonAndContinueSettingsRestartAndQuitWork()
	{
		var play = Begin();
		play.Type("wait 2", "key Escape", "wait 1");
		Assert.True(MenuDialog.Visible && The.Game.Paused);
		// Strips carriage returns so the comparison works whatever the line ending.
		Assert.Contains("Continue: Continue\nRestart: Restart\nSettings: Settings\nQuit: Quit", play.Screen().Replace("\r", ""));
		play.Type("click ContinueButton", "wait 1");
		Assert.False(MenuDialog.Visible || The.Game.Paused);

		play.Type("click MenuButton", "wait 1", "click SettingsButton", "wait 1");
		Assert.True(OptionsDialog.Visible && The.Game.Paused);
		// The first Escape closes Settings and the second closes the menu.
		play.Type("key Escape", "key Escape", "wait 1");
		Assert.False(OptionsDialog.Visible || MenuDialog.Visible);

		var game = The.Game;
		play.Type("click MenuButton", "wait 1", "click RestartButton", "wait 1");
		// Restart builds a new game object for the same scene.
		Assert.NotSame(game, The.Game);
		Assert.Equal("level_1_2", SceneUtils.SceneName);
		// Begins the reloaded level, then quits to the menu.
		play.Type("click BeginButton", "click MenuButton", "wait 1", "click QuitButton", "wait 1");
		Assert.Equal("menu", SceneUtils.SceneName);
	}

	[Fact]
	public void ObjectivesCountFromTheGamesEventsAndShowProgressAndNotices()
	{
		var play = Begin();
		// Lays Teal's track, adds a train and dispatches nothing yet.
		play.Type("click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 15 5", "lift", "wait 3", "click ControlButton", "wait 3", "click AddTrainButton", "wait 1");
		// The toolbar's three objective rows, in the level's order.
		var infos = UIRoot.instance.toolbar.bonusInfos;
		Assert.EndsWith("0 / 2", infos[0].label.text);
		// Pointing at an objective by the screen's right edge shows its progress.
		Assert.Contains("label: Spend at least $5000. / 3000 / 5000", play.Type("mouse 1870 420", "wait 1", "show"));
		// Pointing at the middle of the screen hides the label again.
		Assert.DoesNotContain("label:", play.Type("mouse 960 540", "wait 1", "show"));
		Assert.Equal("Progress17", infos[2].progress.sprite.name);

		// The added train goes to Blue and comes in at Red; two taxes make the spending. A notice
		// slides in, stays, and slides out beyond the edge.
		play.Type("click CityButton 1");
		// Waits up to 24 s for the notice to appear.
		Assert.True(play.Until(() => play.Screen().Contains("notifierText: Achieved"), 24));
		play.Type("wait 3");
		// Three seconds later the notice has slid out of view.
		Assert.DoesNotContain("notifierText: Achieved", play.Screen());
		Assert.Equal(new[] { "Failed", "Achieved" }, new[] { infos[1].notifierText.text, infos[2].notifierText.text });
		// Only the third objective counts as passed.
		Assert.Equal(new[] { false, false, true }, The.Game.LevelBonuses.Select(b => b.Passed));
	}

	[Fact]
	public void WheelZoomsWithinTheLimiterDragAndScreenEdgesPanAndInvertZoomTurnsTheWheelRound()
	{
		var play = Begin();
		play.Type("wait 2");
		var camera = Camera.main.transform;
		// The camera's starting height, which the wheel tests measure against.
		var top = camera.position.y;
		play.Type("scroll 0.1");
		// A 0.1 wheel step lowers the camera by 2, compared to one decimal place.
		Assert.Equal(top - 2, camera.position.y, 1);
		play.Type("scroll 1", "scroll 1");
		// Two full steps stop at the limiter, 8 above the rails' height.
		Assert.Equal(LevelScene.RailsHeight + 8, camera.position.y, 1);
		// Scrolls back to the top, then scrolls while the menu is open; the height shows that the
		// wheel does nothing then.
		play.Type("scroll -2", "key Escape", "scroll 1", "key Escape");
		Assert.Equal(top, camera.position.y, 1);

		// Drags the view 260 px to the left, which moves the camera right past cell 14's centre by
		// more than 5.
		play.Type("scroll 0.5", "mouse 960 540", "press", "mouse 700 540", "lift");
		var x = camera.position.x;
		Assert.True(x > LevelScene.CellCentre(14, 0).x + 5);
		// With the mouse on the left edge, half a second of panning moves the camera more than 10
		// to the left.
		play.Type("mouse 0 540", "wait 0.5");
		Assert.True(camera.position.x < x - 10);

		// Turns on Invert zoom in Settings and closes both dialogs with two Escapes.
		play.Type("mouse 960 540", "click MenuButton", "click SettingsButton", "click InvertZoomToggle", "key Escape", "key Escape", "wait 1");
		var y = camera.position.y;
		play.Type("scroll 0.1");
		// With inversion on, the same wheel step raises the camera by 2.
		Assert.Equal(y + 2, camera.position.y, 1);
	}

	[Fact]
	public void ZenModeHasNoTaxOrTimeLimitItsSliderSetsTheYearAndCityIconsBringCitiesAndSendTrains()
	{
		The.ZenMode = true;
		try
		{
			var play = Play.Scene("level_1_4");
			// Even with a 20 s length, zen mode does not end the level.
			The.Game.config.levelLength = 20;
			play.Type("wait 35");
			// After 35 s the year has moved on, but no tax has been charged and no train is
			// waiting.
			Assert.Equal(1837, The.Game.Year);
			Assert.Equal(30000, The.Game.Money.Value);
			Assert.False(The.Game.Ended || The.Game.Departators.Any(d => d.TrainWaiting));

			play.Type("slider TimeSlider 0.75");
			// Moving the slider to 0.75 sets the year to about 1838.
			Assert.Equal(1838, The.Game.Year, 2);
			var red = Play.All<Departator>().Single(d => d.GetComponent<Depot>().color == Depot.DepotColor.Red);
			Assert.False(red.Spawned);
			// Each click on the fifth icon does the next thing: the first brings Red's depot, the
			// second schedules a train, and the third sends it off.
			play.Type("click CityButton 5");
			Assert.Contains(red, The.Game.Departators);
			play.Type("click CityButton 5");
			Assert.True(red.TrainWaiting);
			play.Type("click CityButton 5", "wait 1");
			Assert.False(red.TrainWaiting);
			Assert.Single(The.Game.Trains);
		}
		finally
		{
			The.ZenMode = false;
		}
	}

	/// <summary>
	/// Each row gives a level, commands joined by ';' and, for each objective, either its notice
	/// text or the second line of its label, joined by '|'.
	/// </summary>
	[Theory]
	[InlineData("level_4_2", "wait 2;key Space;key Space;click DestroyButton;cell 10 9;press;lift;cell 12 11;press;lift;cell 20 8;press;lift;cell 3 10;press;lift;wait 1",
		"2000 / 5000|Failed|Achieved")]
	[InlineData("level_1_4", "click DestroyButton;cell 10 9;press;lift;cell 12 11;press;lift;cell 20 8;press;lift;cell 3 10;press;lift;cell 26 12;press;lift;"
		+ "click BuildButton;cell 6 5;press;cell 6 6;cell 6 8;lift;wait 3;click DestroyButton;cell 6 8;press;lift;wait 36;click CityButton 4;wait 8", "Failed|Failed|Achieved")]
	[InlineData("level_3_2", "click BuildButton;cell 6 5;press;cell 6 6;cell 20 10;lift;wait 3;click DestroyButton;cell 20 10;press;lift;wait 35;click CityButton 4;wait 8",
		"Failed|170 / 20\u00a0000|Achieved")]
	[InlineData("level_3_1", "wait 33;click BuildButton;cell 23 14;press;cell 23 13;cell 15 14;lift;wait 3;click ControlButton;click CityButton 2;wait 25", "|0 / 1|Achieved")]
	[InlineData("level_1_3", "wait 33;click BuildButton;cell 23 5;press;cell 23 6;cell 23 9;lift;wait 3;click ControlButton;click CityButton 5;wait 3;click StopTrainButton;wait 1",
		"|0 / 2000|Failed")]
	[InlineData("level_4_1", "wait 6;click AddTrainButton;click BuildButton;cell 23 14;press;cell 23 13;cell 6 14;lift;wait 3;click ControlButton;click CityButton 2;wait 40",
		"Achieved|1 / 2|")]
	public void EachObjectiveKindCountsItsEventsAndShowsItsProgressOrNotice(string level, string typed, string shown)
	{
		var play = Begin(level);
		// Splits the row's commands so each one is typed in turn.
		play.Type(typed.Split(';'));
		Assert.Equal(shown, string.Join("|", UIRoot.instance.toolbar.bonusInfos.Select(i => i.notifierText.text != "" ? i.notifierText.text : i.label.text.Split('\n').Skip(1).FirstOrDefault())));
	}
}
