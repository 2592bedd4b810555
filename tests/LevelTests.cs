/*
 * Plays level_1_2 through the scripted host to check the main jobs of a level, from the briefing
 * to speed and pause. Routes and Factors are looked up by a pair of depot colours through Pair, in
 * either order. FirstTrainRouted waits for the first scheduled train, drags its route with Drag
 * and lets the rails finish building, and Dispatch turns a depot into a click on its icon. Clock
 * measures how much level time passes during one second of wait, which shows the game's speed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a level, jobs 1 to 9: briefing, trains, delivery, painting rails, switches, erasing,
/// train control, adding a train, speed and pause. Played in level_1_2: depots Teal (6,4 North),
/// Red (15,4 North), Blue (23,15 South) and Yellow (15,15 South).
/// </summary>
public class LevelTests
{
	/// <summary>A player's rail route between two depots' rail ends: the corners of its straight and diagonal runs.</summary>
	private static readonly Dictionary<string, int[]> Routes = new Dictionary<string, int[]>
	{
		["TealRed"] = new[] { 6, 5, 6, 6, 7, 7, 14, 7, 15, 6, 15, 5 },
		["RedYellow"] = new[] { 15, 5, 15, 6, 16, 7, 16, 12, 15, 13, 15, 14 },
		["TealYellow"] = new[] { 6, 5, 6, 6, 12, 12, 14, 12, 15, 13, 15, 14 },
		["TealBlue"] = new[] { 6, 5, 6, 6, 12, 12, 22, 12, 23, 13, 23, 14 },
		["BlueRed"] = new[] { 23, 14, 23, 13, 22, 12, 21, 12, 15, 6, 15, 5 },
		["BlueYellow"] = new[] { 23, 14, 23, 13, 22, 12, 16, 12, 15, 13, 15, 14 },
	};

	/// <summary>level_1_2's reward factor for each pair of colours, either way.</summary>
	private static readonly Dictionary<string, float> Factors = new Dictionary<string, float>
	{
		["TealBlue"] = 1.09f, ["RedBlue"] = 1.12f, ["TealYellow"] = 1.03f, ["YellowRed"] = 0.94f, ["TealRed"] = 1.62f, ["YellowBlue"] = 1.4f,
	};

	/// <summary>
	/// Tries the key in the order a then b, then b then a, so each table lists a pair only once; a
	/// pair missing in both orders throws KeyNotFoundException.
	/// </summary>
	private static T Pair<T>(Dictionary<string, T> table, Departator a, Departator b)
	{
		string ca = a.GetComponent<Depot>().color.ToString(), cb = b.GetComponent<Depot>().color.ToString();
		return table.TryGetValue(ca + cb, out var value) ? value : table[cb + ca];
	}

	/// <summary>Build mode, then a drag through every cell from one corner to the next.</summary>
	private static void Drag(Play play, params int[] p)
	{
		// W switches to build mode, so the drag paints rails whatever mode was on before.
		play.Type("key W");
		play.Drag(p);
	}

	/// <summary>The first train of the level, scheduled at 30 s, and a built route to its destination.</summary>
	private static (Departator from, Departator to) FirstTrainRouted(Play play)
	{
		// The first train is scheduled at 30 s.
		play.Type("wait 30");
		// Single: exactly one depot is waiting at this point.
		var from = The.Game.Departators.Single(d => d.TrainWaiting);
		var to = from.SheduledDestination.GetComponent<Departator>();
		Drag(play, Pair(Routes, from, to));
		// 13 s lets the painted rails finish building before the train leaves.
		play.Type("wait 13");
		return (from, to);
	}

	/// <summary>
	/// Icon numbers are 1-based and follow the depot's position in Departators.
	/// </summary>
	private static string Dispatch(Departator d) { return "click CityButton " + (The.Game.Departators.IndexOf(d) + 1); }

	private static Cell Cell(int x, int y) { return The.Game.World.GetCell(x, y); }

	/// <summary>The cell beyond a depot's rail end, and the step out of the depot.</summary>
	private static (Cell cell, int dx, int dy) Beyond(Departator d)
	{
		// The depot's start path holds the depot's own rail cell and the next one along.
		var track = d.GetComponent<Depot>().StartPath;
		// The step out of the depot is the difference between those two cells.
		int dx = track.NextCell.X - track.Cell.X, dy = track.NextCell.Y - track.Cell.Y;
		// One more step beyond NextCell. For example, a step of (0,1) from a NextCell at (6,5)
		// gives (6,6).
		return (Cell(track.NextCell.X + dx, track.NextCell.Y + dy), dx, dy);
	}

	private static float Clock(Play play, params string[] commands)
	{
		play.Type(commands);
		// Reads the level clock after the commands, so any time spent in the commands themselves
		// is not counted.
		var start = The.Game.LevelTime;
		play.Type("wait 1");
		// The advance over one second of wait: 1 at normal speed, 2 or 4 when faster, 0 when
		// paused.
		return The.Game.LevelTime - start;
	}

	// 1. Briefing

	[Fact]
	public void BriefingShowsTheLevelAndItsObjectivesAndBeginStartsIt()
	{
		var play = Play.Scene("level_1_2");
		// The W key does not change the mode while the briefing is up, which the later mode check
		// shows.
		var screen = play.Type("wait 1", "key W", "wait 1", "show");
		Assert.Contains("LevelName: Lighthouse", screen);
		Assert.Contains("Objective1: Dispatch at least 2 additional trains.", screen);
		Assert.Contains("Objective2: Do not allow a train to arrive at the wrong station.", screen);
		Assert.Contains("Objective3: Spend at least $5000.", screen);
		Assert.True(The.Game.Paused);
		Assert.Equal(InteractionMode.PathControl, The.Game.InteractionMode);
		var toolbar = UIRoot.instance.toolbar.leftPanel;
		// The toolbar waits off screen to the left during the briefing.
		Assert.True(toolbar.anchoredPosition.x < 0);
		Assert.DoesNotContain("Money:", screen);
		var camera = Camera.main.transform.position;

		play.Type("click BeginButton");
		// Unpausing and removing the dialog happen only on the tween's last step.
		Assert.True(The.Game.Paused);
		play.Type("wait 2", "key W");
		Assert.False(The.Game.Paused);
		Assert.Empty(Play.All<ObjectivesDialog>());
		// After the tween, the toolbar sits at x 0, to three places.
		Assert.Equal(0, toolbar.anchoredPosition.x, 3);
		Assert.Contains("Money: $30\u00a0000", play.Screen());
		Assert.NotEqual(camera, Camera.main.transform.position);
		Assert.Equal(InteractionMode.RailPainting, The.Game.InteractionMode);
	}

	[Fact]
	public void EveryLevelCarriesThreeObjectives()
	{
		for (var season = 1; season <= 4; season++)
			for (var level = 1; level <= 6; level++)
			{
				Play.Scene("level_" + season + "_" + level);
				// Bonus types: each level has three of them and no type repeats.
				var here = The.Game.LevelBonuses.Select(b => b.GetType()).ToList();
				Assert.Equal(3, here.Count);
				Assert.Equal(3, here.Distinct().Count());
			}
	}

	// 2. Trains

	[Fact]
	public void FirstTrainIsScheduledWithTheLevelsRewardAndRunsAlongTheRailsWhenItsIconIsClicked()
	{
		var play = Play.Begin();
		// Still no waiting train at 28 s.
		play.Type("wait 28");
		Assert.DoesNotContain(The.Game.Departators, d => d.TrainWaiting);
		var (from, to) = FirstTrainRouted(play);
		var screen = play.Screen();
		Assert.Contains("Reward: $", screen);
		// The icon names the destination's colour and its depot cell.
		Assert.Contains("CityIcon(Clone): Blue at 23,15", screen);
		Assert.Empty(The.Game.Trains);

		play.Type(Dispatch(from));
		var train = Assert.Single(The.Game.Trains);
		var at = The.Game.World.GetCellAtPoint(train.transform.position);
		// The train's icon shows the destination's colour and the cell the train is on.
		Assert.Contains($"TrainIcon(Clone): {to.GetComponent<Depot>().color} at {at.X},{at.Y}", play.Screen());
		Assert.Equal(0, train.TypeIndex);
		// The reward is (1000 + 1000 for each wagon) times the pair's factor. For example, 3
		// wagons from Teal to Red give 4000 × 1.62 = 6480.
		Assert.Equal((1000 + 1000 * train.Vagons.Count()) * Pair(Factors, from, to), train.descriptor.reward, 1);
		var cells = new List<Cell> { The.Game.World.GetCellAtPoint(train.transform.position) };
		// Records each new cell the train enters until there are eight, or until 15 s have passed.
		play.Until(() =>
		{
			var cell = The.Game.World.GetCellAtPoint(train.transform.position);
			if (cell != cells.Last())
				cells.Add(cell);
			return cells.Count == 8;
		}, 15);
		Assert.Equal(8, cells.Count);
		Assert.Equal(from.GetComponent<Depot>(), cells[0].Depot);
		for (var i = 1; i < cells.Count; i++)
		{
			// Each step moves to a neighbour, straight or diagonal: the larger of the two offsets
			// is exactly 1.
			Assert.Equal(1, Math.Max(Math.Abs(cells[i].X - cells[i - 1].X), Math.Abs(cells[i].Y - cells[i - 1].Y)));
			Assert.NotEqual(0, cells[i].RailPair.Mask);
		}
	}

	[Fact]
	public void WaitingTrainLeavesByItselfFiveSecondsAfterAnotherIsScheduledAtItsDepot()
	{
		var play = Play.Begin();
		play.Type("wait 5");
		for (var i = 0; i < 3; i++)
			play.Type("click AddTrainButton", "wait 5.1");
		play.Type("wait 13");
		Assert.All(The.Game.Departators, d => Assert.True(d.TrainWaiting));

		// At 4× speed, 7.5 s later exactly one depot shows its countdown and no train has left
		// yet.
		play.Type("click SpeedX4", "wait 7.5");
		Assert.Single(Play.All<CityUI>(), ui => ui.countdown.activeSelf);
		Assert.Empty(The.Game.Trains);
		// Within one more second a train leaves by itself; all depots still have a train waiting.
		Assert.True(play.Until(() => The.Game.Trains.Count == 1, 1));
		Assert.All(The.Game.Departators, d => Assert.True(d.TrainWaiting));
	}

	// 3. Delivery

	[Fact]
	public void TrainPaysItsRewardAtItsDepotAndTheCityGrows()
	{
		var play = Play.Begin();
		var (from, _) = FirstTrainRouted(play);
		play.Type(Dispatch(from));
		var train = The.Game.Trains[0];
		var changes = new List<int>();
		// Records each change of money, so that the reward paid can be found among them.
		The.Game.Money.Changed += changes.Add;
		var buildings = Play.All<CityObject>().Length;

		Assert.True(play.Until(() => The.Game.DeliveredTrains == 1, 50));
		Assert.True(train.Reward > 1000);
		Assert.Contains(train.Reward, changes);
		Assert.True(Play.All<CityObject>().Length > buildings);
	}

	[Fact]
	public void TrainAtAWrongDepotIsSentOnToItsOwn()
	{
		var play = Play.Begin();
		play.Type("wait 30");
		var from = The.Game.Departators.Single(d => d.TrainWaiting);
		var to = from.SheduledDestination;
		// A third depot that is neither the start nor the destination, so the route leads to the
		// wrong place.
		var other = The.Game.Departators.First(d => d != from && d.GetComponent<Depot>() != to);
		Drag(play, Pair(Routes, from, other));
		play.Type("wait 13", Dispatch(from));
		var wrong = 0;
		The.Game.TrainArrivedWrongCity += () => wrong++;

		// Stops on the first wrong arrival, or after 50 s.
		Assert.True(play.Until(() => wrong == 1, 50));
		play.Type("wait 0.1");
		var train = Assert.Single(The.Game.Trains);
		Assert.Equal(to, train.Destination);
		// The train keeps its destination and is still on the wrong depot's cells; nothing counts
		// as delivered.
		Assert.Contains(train.AffectedCells, c => c.Depot == other.GetComponent<Depot>());
		Assert.Equal(0, The.Game.DeliveredTrains);
	}

	// 4. Painting rails

	[Fact]
	public void PaintedPathIsPricedPaidAndBuiltOverTime()
	{
		var play = Play.Begin();
		var money = The.Game.Money.Value;
		// Presses at (6,5) and drags to (10,10) without lifting, so the price can be read while
		// painting.
		var screen = play.Type("click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 10 10", "show");
		// Five pieces, from (6,6) to (10,10), at 200 each, plus 500 for demolishing the building
		// at (10,9).
		Assert.Equal(5 * 200 + 500, The.Game.Painter.TotalPrice);
		Assert.Contains("label: -$1500", screen);
		// The price label is placed over the centre of the last cell.
		Assert.Equal(UIUtils.WorldToUI(Cell(10, 10).Bounds.center), Play.All<PaintingPrice>().Single().transform.position);

		play.Type("lift", "wait 1");
		Assert.Equal(money - 1500, The.Game.Money.Value);
		// The building at (10,9) has been cleared once the path is laid.
		Assert.Empty(Cell(10, 9).deletables);
		var rail = Cell(10, 10).RailPair.Primary;
		// The rail is paid for at once but built over the next seconds.
		Assert.False(rail.Built);
		play.Type("wait 4");
		Assert.True(rail.Built);
		Assert.True(Cell(8, 8).RailPair.Primary.Built);
	}

	[Fact]
	public void RightButtonCancelsThePath()
	{
		var play = Play.Begin();
		// A right-button press during the drag drops the path and its price.
		play.Type("click BuildButton", "cell 15 5", "press", "cell 15 10", "press 1");
		Assert.Equal(0, The.Game.Painter.TotalPrice);
		// Releasing both buttons lays nothing and charges nothing.
		play.Type("lift 1", "lift", "wait 4");
		Assert.Equal(30000, The.Game.Money.Value);
		Assert.Equal(0, Cell(15, 7).RailPair.Mask);
	}

	[Fact]
	public void PathThatCannotBePaidShowsRedAndIsNotLaid()
	{
		var play = Play.Begin();
		The.Game.Money.Set(1500);
		play.Type("click BuildButton", "cell 15 5", "press", "cell 15 14");
		// The price is above the 1500 on hand, so the planned path is drawn in red.
		Assert.Equal(1600, The.Game.Painter.TotalPrice);
		Assert.Contains(EngineLoop.Objects, o => o.name.StartsWith("RailRedprint"));

		// Lifting lays nothing, charges nothing and removes the red preview.
		play.Type("lift", "wait 6");
		Assert.Equal(1500, The.Game.Money.Value);
		Assert.Equal(0, Cell(15, 10).RailPair.Mask);
		Assert.DoesNotContain(EngineLoop.Objects, o => o.name.StartsWith("RailRedprint"));
	}

	// 5. Switches

	[Fact]
	public void ClickOnASwitchSendsTheNextTrainDownTheOtherBranch()
	{
		var play = Play.Begin();
		play.Type("wait 30");
		var from = The.Game.Departators.Single(d => d.TrainWaiting);
		var (cell, dx, dy) = Beyond(from);
		Drag(play, Pair(Routes, from, from.SheduledDestination.GetComponent<Departator>()));
		// Adds a straight spur of two cells from the cell beyond the depot, so that cell becomes a
		// switch.
		Drag(play, cell.X, cell.Y, cell.X + 2 * dx, cell.Y + 2 * dy);
		play.Type("wait 13");
		var rail = cell.RailPair.Primary;

		// In switch mode (Q), a click on the switch swaps its primary and secondary rails.
		play.Type("key Q", $"cell {cell.X} {cell.Y}", "press", "lift");
		Assert.NotSame(rail, cell.RailPair.Primary);
		Assert.Same(rail, cell.RailPair.Secondary);
		play.Type(Dispatch(from));
		var branch = Cell(cell.X + dx, cell.Y + dy);
		// The next train takes the other branch and reaches the spur's first cell within 10 s.
		Assert.True(play.Until(() => The.Game.Trains.Any(t => t.AffectedCells.Contains(branch)), 10));

		// A switch under a train stays as it is.
		Assert.True(cell.RailPair.Used);
		// A click on a used switch leaves it as it is.
		play.Type($"cell {cell.X} {cell.Y}", "press", "lift");
		Assert.Same(rail, cell.RailPair.Secondary);
	}

	// 6. Erasing

	[Fact]
	public void ErasingPaysTheObjectsRefundsTheRailsAndPlaysTheBulldozer()
	{
		var play = Play.Begin();
		// Hovering in erase mode shows the cost of clearing (10,9) before anything is done.
		Assert.Contains("Text: -$500", play.Type("click DestroyButton", "cell 10 9", "show"));
		play.Type("press", "lift");
		Assert.Equal(30000 - 500, The.Game.Money.Value);
		Assert.Empty(Cell(10, 9).deletables);
		Assert.Contains(EngineLoop.Objects, o => o.name.StartsWith("Bulldozer"));

		Drag(play, 15, 5, 15, 8);
		play.Type("wait 3");
		var money = The.Game.Money.Value;
		// Erasing a built rail shows a refund and pays it back.
		Assert.Contains("Text: $+170", play.Type("key E", "cell 15 7", "show"));
		play.Type("press", "lift");
		Assert.Equal(money + 170, The.Game.Money.Value);
		Assert.Equal(0, Cell(15, 7).RailPair.Mask);
	}

	[Fact]
	public void ErasingIsRefusedWhenTheMoneyDoesNotCoverThePenalties()
	{
		var play = Play.Begin();
		// 500 is exactly what clearing (10,9) costs; the test title treats this as not covering
		// the penalties, and the erase is refused.
		The.Game.Money.Set(500);
		play.Type("click DestroyButton", "cell 10 9", "press", "lift");
		Assert.Equal(500, The.Game.Money.Value);
		Assert.Single(Cell(10, 9).deletables);
		Assert.DoesNotContain(EngineLoop.Objects, o => o.name.StartsWith("Bulldozer"));
	}

	// 7. Train control

	[Fact]
	public void TrainButtonsStopResumeAndReverseARunningTrain()
	{
		var play = Play.Begin();
		var (from, _) = FirstTrainRouted(play);
		play.Type(Dispatch(from), "wait 5");
		var train = The.Game.Trains[0];
		// Five seconds after it leaves, the running train accepts control.
		Assert.True(train.ControlAvailable);

		play.Type("click StopTrainButton", "wait 2");
		// Two seconds after Stop, the train is expected to be still; its position is taken then.
		var stopped = train.transform.position;
		play.Type("wait 1");
		Assert.Equal(0, train.Velocity);
		Assert.Equal(stopped, train.transform.position);

		play.Type("click ResumeTrainButton", "wait 1");
		Assert.True(train.Velocity > 0);
		Assert.NotEqual(stopped, train.transform.position);

		play.Type("click StopTrainButton", "wait 2", "click ReverseTrainButton");
		// Reversing after a stop brings the train back toward its starting depot.
		var depot = from.transform.position;
		var away = (depot - train.transform.position).magnitude;
		play.Type("wait 2");
		Assert.True(train.Velocity > 0);
		Assert.True((depot - train.transform.position).magnitude < away);
	}

	// 8. Adding a train

	[Fact]
	public void AddTrainSchedulesAnAdvancedTrainForItsPriceAndWaitsFiveSeconds()
	{
		var play = Play.Begin();
		// The toolbar's first add-train button.
		var button = UIRoot.instance.toolbar.addTratinButton[0];
		play.Type("wait 5");
		Assert.True(button.interactable);

		play.Type("click AddTrainButton");
		// Adding a train costs 1000 and puts it at a depot, and the button stays off for about 5
		// s.
		Assert.Equal(30000 - 1000, The.Game.Money.Value);
		var from = The.Game.Departators.Single(d => d.TrainWaiting);
		Assert.False(button.interactable);
		play.Type("wait 4.5");
		Assert.False(button.interactable);
		// After 5.1 s in all, R adds a second train for another 1000.
		play.Type("wait 0.6", "key R");
		Assert.Equal(2, The.Game.Departators.Count(d => d.TrainWaiting));
		Assert.Equal(30000 - 2000, The.Game.Money.Value);

		play.Type(Dispatch(from));
		// The added train runs as an advanced train.
		Assert.True(The.Game.Trains[0].AdvancedTrain);
	}

	[Fact]
	public void AddTrainStaysDisabledWhileItsPriceCannotBePaid()
	{
		var play = Play.Begin();
		play.Type("wait 5");
		The.Game.Money.Set(1000);
		// With only 1000, the button is disabled; both the click and R do nothing.
		play.Type("wait 0.1", "click AddTrainButton", "key R");
		// The host records a click on a disabled button as an error instead of throwing.
		Assert.Contains("AddTrainButton is disabled", play.Errors.ToString());
		Assert.DoesNotContain(The.Game.Departators, d => d.TrainWaiting);
		Assert.Equal(1000, The.Game.Money.Value);
	}

	// 9. Speed and pause

	[Fact]
	public void SpeedButtonsSliderAndKeysSetTheRateOfLevelTime()
	{
		var play = Play.Begin();
		Assert.Equal(1, Clock(play), 3);
		Assert.Equal(2, Clock(play, "click SpeedX2"), 3);
		Assert.Equal(4, Clock(play, "click SpeedX4"), 3);
		Assert.Equal(0, Clock(play, "click PauseButton"), 3);
		Assert.Equal(4, Clock(play, "click ResumeButton"), 3);
		// The slider's 0 gives 1× and its 1 gives 2×.
		Assert.Equal(1, Clock(play, "slider SpeedSlider 0"), 3);
		Assert.Equal(2, Clock(play, "slider SpeedSlider 1"), 3);
		// Space pauses and, pressed again, brings back the speed before the pause.
		Assert.Equal(0, Clock(play, "key Space"), 3);
		Assert.Equal(2, Clock(play, "key Space"), 3);
		Assert.Equal(4, Clock(play, "key Alpha4"), 3);
		Assert.Equal(1, Clock(play, "key Alpha1"), 3);
		Assert.Equal(2, Clock(play, "key Equals"), 3);
		// Minus steps down from 1× to 2? No: Minus steps the speed down one level, from 2× to 1×
		// and then from 1× to pause; Equals steps it back up.
		Assert.Equal(1, Clock(play, "key Minus"), 3);
		Assert.Equal(0, Clock(play, "key Minus"), 3);
		Assert.Equal(1, Clock(play, "key Equals"), 3);
		Assert.Equal(2, Clock(play, "key Alpha2"), 3);
		// The last key, Alpha2, leaves the 2× toggle on.
		Assert.True(UIRoot.instance.toolbar.speedX2.isOn);
	}

	[Fact]
	public void PauseFreezesTheRunningAnimationsAndResumeGoesOn()
	{
		var play = Play.Begin();
		play.Type("wait 1");
		Drag(play, 15, 5, 15, 10);
		// Pauses 0.3 s into the build, while the rails' build animations are playing.
		play.Type("wait 0.3", "key Space");
		var building = Play.All<Animation>().Where(a => a.isPlaying).ToList();
		Assert.NotEmpty(building);
		// Each playing animation's time, read by its clip name.
		var times = building.Select(a => a[a.clip.name].time).ToList();
		play.Type("wait 1");
		// A second of pause leaves every animation's time unchanged.
		Assert.Equal(times, building.Select(a => a[a.clip.name].time));
		Assert.False(Cell(15, 6).RailPair.Primary.Built);

		play.Type("key Space", "wait 0.1");
		// After resuming, each animation's time moves past where it stopped.
		Assert.All(building.Zip(times), p => Assert.True(p.First[p.First.clip.name].time > p.Second));
		play.Type("wait 5");
		Assert.True(Cell(15, 9).RailPair.Primary.Built);
	}

	[Fact]
	public void PathPaintedCellByCellIsChargedForWhatItsLastPieceDemolishes()
	{
		var play = Play.Begin();
		// The last piece, on 9,9 toward 10,10, is the only one to touch the building on 10,9.
		play.Type("click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 7 7", "cell 8 8", "cell 9 9", "lift", "wait 1");
		// Four pieces, from (6,6) to (9,9), at 200 each, plus 500 for the building that only the
		// last piece touches.
		Assert.Equal(30000 - 4 * 200 - 500, The.Game.Money.Value);
	}
}
