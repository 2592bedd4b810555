/*
 * Each test plays a level through Play and then checks game state read from The.Game or from
 * objects found with Play.All. Play takes typed input strings such as clicks, cell picks, press
 * and lift drags, waits and keys. Play.Begin starts a level ready to play and Play.Scene only
 * loads one. play.Until polls a condition with a time cap, and play.Screen returns the text on
 * screen for substring checks. One test changes Settings.Language and sets English again in a
 * finally block, so later tests do not start in the changed language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Plain slips that gave a wrong result, each shown through the job it spoiled.</summary>
public class SlipTests
{
	[Fact]
	public void ReversedTrainStandsWhereItStood()
	{
		var play = Play.Begin();
		// Yellow's exit up to Red's; Yellow's train is the first to wait.
		play.Type("click BuildButton", "cell 15 14", "press", "cell 15 11", "cell 15 8", "cell 15 5", "lift", "wait 3", "key Q");
		// Until returns whether the condition held within its cap, so asserting it makes a timeout
		// fail here and not later at Single.
		Assert.True(play.Until(() => The.Game.Departators.Any(d => d.TrainWaiting), 200));
		play.Type("click CityButton 4", "wait 8", "click StopTrainButton", "wait 3");
		var train = The.Game.Trains.Single();
		// The rear wagon and its position are read before the reverse click, because reversing
		// moves the train and the distance must be measured from where that wagon stood.
		var tail = train.Next;
		var tailAt = tail.transform.position;
		// The head's distance from the old wagon position must equal that wagon's length plus 0.1,
		// to two decimal places; a length of 1.5 expects 1.6.
		play.Type("click ReverseTrainButton");
		// The head now stands just behind where the rear wagon's back was.
		Assert.Equal(tail.length + 0.1f, (train.transform.position - tailAt).magnitude, 2);
	}

	[Fact]
	public void ErasingACellRemovesAndChargesEveryObjectOnIt()
	{
		var play = Play.Begin();
		// Two bushes with a penalty of 300 each are made, so erasing the cell must remove both and
		// charge 600: 30000 - 600 = 29400.
		for (var i = 0; i < 2; i++)
		{
			var bush = new GameObject("Bush");
			bush.AddComponent<Deletable>().penalty = 300;
			// The 0.3 step along x moves the second bush aside; the test relies on both still
			// lying in cell 10,14.
			bush.transform.position = LevelScene.CellCentre(10, 14) + new Vector3(0.3f * i, 0, 0);
		}
		play.Type("wait 0.1", "click DestroyButton", "cell 10 14", "press", "lift", "wait 4");
		Assert.DoesNotContain(Play.All<Deletable>(), d => d.name == "Bush");
		// 30000 is the money the test expects a fresh level to start with.
		Assert.Equal(30000 - 600, The.Game.Money.Value);
	}

	[Fact]
	public void BuildModeFallsBackToControlAfterTenIdleSeconds()
	{
		var play = Play.Begin();
		// No input follows the build click, so the 12 seconds are all idle time, and the mode must
		// then be PathControl.
		play.Type("click BuildButton", "wait 12");
		Assert.Equal(InteractionMode.PathControl, The.Game.InteractionMode);
	}

	[Fact]
	public void TutorialArrowShownFromItsOffBlinkDoesNotThrow()
	{
		var play = Play.Begin("level_1_1");
		// In build mode when the first step comes, so the blinking arrow is not made yet.
		play.Type("click BuildButton");
		// Waits until level time is past 3.2 and in the last quarter of a whole second, for
		// example 4.8; the test name takes that as the arrow's off phase.
		Assert.True(play.Until(() => The.Game.LevelTime > 3.2f && The.Game.LevelTime % 1f > 0.75f, 200));
		Assert.Contains("TutorialText", play.Screen());
		var exceptions = new List<string>();
		// Only LogType.Exception messages are collected, each together with its stack trace.
		Application.LogCallback log = (message, trace, type) => { if (type == LogType.Exception) exceptions.Add(message + trace); };
		Application.logMessageReceived += log;
		play.Type("key Q", "wait 1");
		// The handler is removed before asserting, so it does not go on collecting in later tests.
		Application.logMessageReceived -= log;
		Assert.Empty(exceptions);
	}

	[Fact]
	public void EscapeOpensTheMenuInTheNextLevel()
	{
		var play = Play.Begin();
		play.Type("key Escape", "wait 1", "click RestartButton", "wait 1");
		// Play.Again goes on in level_1_2 after the restart, so the Escape key is tested in a
		// level reached from another one.
		play = Play.Again("level_1_2");
		play.Type("wait 1", "click BeginButton", "wait 1", "key Escape", "wait 1");
		Assert.Contains(Play.All<MenuDialog>(), d => d.gameObject.activeInHierarchy);
		Assert.True(The.Game.Paused);
	}

	[Fact]
	public void BombsHangWhilePaused()
	{
		var play = Play.Begin("level_3_4");
		play.Type("click BuildButton", "cell 6 5", "press", "cell 6 8", "cell 6 11", "lift", "wait 3", "key Q", "key Alpha4");
		Assert.True(play.Until(() => Play.All<WWIBomb>().Any(), 200));
		var bomb = Play.All<WWIBomb>().Single();
		// The position is read after Space is pressed, so during the two-second wait the bomb must
		// not move. The Mask check then shows that its target cell still holds rail.
		play.Type("key Space");
		var at = bomb.transform.position;
		play.Type("wait 2");
		Assert.Equal(at, bomb.transform.position);
		Assert.NotEqual(0, bomb.target.RailPair.Mask);
	}

	[Fact]
	public void BuildingFacingEastStandsOnItsOwnCells()
	{
		var play = Play.Scene("level_1_2");
		var house = new GameObject("LongHouse");
		var aligned = house.AddComponent<CellAligned>();
		aligned.width = 2;
		// A two-cell facade facing East, placed near cell 20,12 and nudged by (0.1, 0, -0.1), must
		// take cells (20,11) and (20,12).
		aligned.direction = CellAligned.FacadeDirection.East;
		aligned.slightlyRotated = false;
		house.AddComponent<CityObject>();
		house.transform.position = LevelScene.CellCentre(20, 12) + new Vector3(0.1f, 0, -0.1f);
		play.Type("wait 1");
		// Ordering by Y makes the comparison independent of the order in which World.Cells is
		// enumerated.
		var cells = The.Game.World.Cells.Cast<Cell>().Where(c => c.City != null && c.City.gameObject == house).Select(c => (c.X, c.Y));
		Assert.Equal(new[] { (20, 11), (20, 12) }, cells.OrderBy(c => c.Y));
	}

	[Fact]
	public void AmountsTakeTheFormatOfALanguageChosenInPlay()
	{
		try
		{
			var play = Play.Begin();
			// The language is changed during play and the level is restarted, so the new level's
			// money label is formatted in that language.
			play.Type("click MenuButton", "wait 1", "click SettingsButton", "wait 1", "click LanguageCombobox", "click LanguageButton(Clone) 2",
				"click CloseButton", "wait 1", "click RestartButton", "wait 1", "click BeginButton", "wait 1");
			Assert.Contains("Money: 30\u00a0000$", play.Screen());
		}
		finally
		{
			// Runs even when the assert fails, so the chosen language does not carry over into
			// other tests.
			Settings.Language = Locale.Locales.English;
		}
	}

	[Fact]
	public void EraseLabelShowsWhatErasingASwitchPaysBack()
	{
		var play = Play.Begin();
		// A track up from Red's rail end, and a branch off it on 15,7.
		play.Type("click BuildButton");
		play.Drag(15, 5, 15, 9);
		// The second drag starts on 15,7 in the middle of the first track, which makes that cell a
		// branch.
		play.Drag(15, 7, 17, 9);
		play.Type("wait 4");
		var money = The.Game.Money.Value;
		// The "show" input returns screen text, and its label must state the same 340 that erasing
		// then adds to the money.
		Assert.Contains("Text: $+340", play.Type("click DestroyButton", "cell 15 7", "show"));
		play.Type("press", "lift");
		Assert.Equal(money + 340, The.Game.Money.Value);
	}

	[Fact]
	public void WinningKeepsNoPause()
	{
		var play = Play.Scene("level_1_3");
		// levelLength is set before BeginButton, and waiting 22 seconds runs two seconds past it
		// without any pause, so the NoPause bonus must be passed.
		The.Game.config.levelLength = 20;
		play.Type("wait 1", "click BeginButton", "wait 22");
		Assert.Contains("Title: Mission accomplished", play.Screen());
		Assert.True(The.Game.LevelBonuses.OfType<NoPause>().Single().Passed);
	}

	[Fact]
	public void TrainOnTheSignsCellPutsItsWarningAway()
	{
		var play = Play.Scene("level_4_5");
		var notifier = Play.All<MegatrainLevel>().Single().notifier;
		play.Type("wait 1", "click BeginButton");
		play.Until(() => The.Game.Departators.Any(d => d.TrainWaiting), 60);
		var depot = The.Game.Departators.First(d => d.TrainWaiting);
		var at = The.Game.World.GetCellAtPoint(depot.transform.position);
		// The exit is the row in front of the depot: one up if its facade faces North, otherwise
		// one down; a depot on Y 8 facing North gives 9.
		var exit = at.Y + (depot.GetComponent<CellAligned>().direction == CellAligned.FacadeDirection.North ? 1 : -1);
		play.Type("click BuildButton", "cell " + at.X + " " + exit, "press", "cell 1 10", "lift", "wait 2", "click ControlButton");
		// CityButton numbers are one-based depot indices.
		play.Type("click CityButton " + (The.Game.Departators.IndexOf(depot) + 1));
		var train = The.Game.Trains.Single();
		var sign = The.Game.World.GetCell(1, 10);
		// Stopped a cell short of the sign, and sent on as its warning shows.
		play.Until(() => The.Game.World.GetCellAtPoint(train.transform.position).X == 2 && train.ControlAvailable, 60);
		play.Type("click StopTrainButton");
		Assert.True(play.Until(() => notifier.image.gameObject.activeSelf, 100));
		play.Type("click ResumeTrainButton");
		Assert.True(play.Until(() => sign.RailPair.Used, 10));
		// The train on its cell puts the warning away, and it stays away when the train has gone.
		play.Until(() => !sign.RailPair.Used, 10);
		play.Type("wait 1");
		// The year check makes sure the warning is seen off before the year reaches 2004.
		Assert.True(The.Game.Year < 2004);
		Assert.False(notifier.image.gameObject.activeSelf);
	}

	[Fact]
	public void TooltipOfATargetLowOnTheScreenStaysOnTheScreen()
	{
		var play = Play.Begin();
		var target = Build.Ui("LowTarget", UIRoot.instance.transform);
		// The object is inactive while the Tooltip is added and its text set, so Unity runs the
		// component's enable-time code only after the text is there.
		target.SetActive(false);
		target.AddComponent<Tooltip>().text = "BuildButton";
		target.SetActive(true);
		// Placed 30 pixels from the bottom with a height of 40, so the target reaches below the
		// screen's edge.
		target.transform.position = new Vector3(960, 30, 0);
		target.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 40);
		play.Type("wait 0.1", "mouse 960 30", "wait 1");
		// The screen must show "Build mode" for the tooltip text "BuildButton".
		Assert.Contains("text: Build mode", play.Screen());
	}
}
