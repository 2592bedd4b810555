/*
 * Plays the special levels' scripted events and the tutorial through Play and checks the results
 * in game state, animations and screen text. The small helpers are shared by the tests: CellOf
 * maps a component's position to its grid cell, Shown looks for a named object in
 * EngineLoop.Objects, Dispatch clicks the icon of the first depot with a waiting train, and Awaits
 * polls for screen text and then asserts it. Most tests load a scene, click BeginButton after a
 * one-second wait, and then step time forward with waits or with Until polls that have caps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The special levels' scripts and the tutorial, played in the levels that carry them (see README).</summary>
public class SpecialLevelTests
{
	private static Cell CellOf(Component c) { return The.Game.World.GetCellAtPoint(c.transform.position); }

	private static bool Shown(string name) { return EngineLoop.Objects.Any(o => o.name == name); }

	/// <summary>Clicks the icon of the first depot with a train waiting (the icons are made in depot order).</summary>
	private static void Dispatch(Play play)
	{
		// FindIndex gives -1 when no depot has a train waiting, which makes this click "CityButton
		// 0".
		play.Type("click CityButton " + (The.Game.Departators.FindIndex(d => d.TrainWaiting) + 1));
	}

	/// <summary>Plays until the screen shows the text, for at most max seconds.</summary>
	private static void Awaits(Play play, string text, float max)
	{
		// The result of Until is ignored, and the assert that follows gives a failure that names
		// the missing text.
		play.Until(() => play.Screen().Contains(text), max);
		Assert.Contains(text, play.Screen());
	}

	[Fact]
	public void TutorialStepsFollowThePlayer()
	{
		var play = Play.Scene("level_1_1");
		play.Type("wait 1", "click BeginButton", "wait 3.5");
		Assert.Contains("TutorialText: Complete the track", play.Screen());
		Assert.False(Shown("CloseButton"));
		// Single requires exactly one pointer instance; "(Clone)" is the name Unity gives
		// instantiated copies.
		var pointer = EngineLoop.Objects.Single(o => o.name == "TutorialPointer(Clone)").transform;
		// The first step's pointer stands on the build button until that button is clicked.
		Assert.Equal(GameObject.Find("BuildButton").transform.position, pointer.position);

		play.Type("click BuildButton", "wait 0.5");
		var along = pointer.position;
		play.Type("wait 0.5");
		// Two readings half a second apart must differ, which shows the pointer moving once build
		// mode is on.
		Assert.NotEqual(along, pointer.position);

		// Red's track to Navy's, then Yellow's to Red's track: trains leave the depots on them.
		play.Drag(6, 5, 6, 6, 7, 7, 14, 7, 15, 6, 15, 5);
		play.Type("wait 0.5");
		Assert.DoesNotContain("TutorialText", play.Screen());
		play.Type("wait 5");
		Assert.Contains("TutorialText: Track construction", play.Screen());
		play.Drag(23, 14, 23, 13, 22, 12, 12, 12, 7, 7);
		play.Type("wait 6");
		Assert.Contains("TutorialText: Create junctions", play.Screen());
		play.Type("click CloseButton");
		Assert.DoesNotContain("TutorialText", play.Screen());
		play.Type("wait 5.5");
		Assert.Contains("TutorialText: You can stop the train", play.Screen());
		play.Type("key Escape", "click ContinueButton");
		Assert.DoesNotContain("TutorialText", play.Screen());

		// Trains are scheduled again; 25 s after one leaves, the image dialog pauses the game until closed.
		play.Type("wait 1");
		Dispatch(play);
		// 26 seconds is one more than the 25 seconds after a departure at which the image dialog
		// is expected.
		play.Type("wait 26");
		Assert.Contains("TutorialText: Direct the trains", play.Screen());
		Assert.True(Shown("TutorialImageDialog(Clone)") && The.Game.Paused);
		play.Type("click CloseButton");
		Assert.False(The.Game.Paused);

		// The train's arrival, then two year ends, bring the tooltips; then the add-train dialog.
		Awaits(play, "text: The sooner a train arrives", 20);
		Awaits(play, "text: Taxes are automatically paid", 30);
		Awaits(play, "text: Your primary objective", 30);
		Awaits(play, "TutorialText: For a fee, you can send a train out early.", 15);
		// A year end leaves the step to the player: the arrow still blinks on the add-train button.
		var year = (int)The.Game.Year;
		// The year is truncated and then passed by 1.1, so 1903.4 gives 1903 and the wait lasts
		// until past 1904.1; this crosses a year end.
		play.Until(() => The.Game.Year > year + 1.1f, 20);
		// Here Until is only a wait of at most one second; the asserts that follow check the
		// outcome.
		play.Until(() => pointer.gameObject.activeSelf, 1);
		Assert.Equal(GameObject.Find("AddTrainButton").transform.position, pointer.position);
		Assert.True(pointer.gameObject.activeSelf);

		// A train is bought for a depot with none waiting; then the hints come.
		Dispatch(play);
		play.Type("click AddTrainButton");
		play.Until(() => pointer.gameObject.activeSelf, 1);
		// The one-second Until is expected to run out, because the pointer must stay hidden after
		// the purchase.
		Assert.False(pointer.gameObject.activeSelf);
		// DoesNotMatch treats "text: " as a regex: no tooltip yet, then up to 20 seconds for one
		// of the two hints.
		Assert.DoesNotMatch("text: ", play.Screen());
		play.Until(() => play.Screen().Contains("text: "), 20);
		Assert.Matches("text: (Train standing by|Get the train to)", play.Screen());
	}

	[Fact]
	public void WallFallsInItsYearAndErasesItsSegments()
	{
		var play = Play.Scene("level_3_3");
		var wall = Play.All<BerlinWall>().Single();
		var segments = wall.objectssToDelete.ToList();
		// Before the fall, segment 4 is listed among the deletables of cell 19,5.
		Assert.Contains(segments[4], The.Game.World.GetCell(19, 5).deletables);
		play.Type("wait 1", "click BeginButton", "key Alpha4", "wait 18.5");
		// At 18.5 seconds the year is still below 1930 and no animation plays, so the fall must
		// begin within the next half second.
		Assert.True(The.Game.Year < 1930 && !wall.wallAnimation.isPlaying);
		var money = The.Game.Money.Value;

		play.Type("wait 0.5");
		Assert.True(wall.wallAnimation.IsPlaying("Fall"));
		Assert.Empty(The.Game.World.GetCell(19, 5).deletables);
		Assert.DoesNotContain(segments, s => s.gameObject.activeInHierarchy);
		// The segments are erased without a charge, so the money stays as read before the fall.
		Assert.Equal(money, The.Game.Money.Value);
		play.Type("wait 3");
		// Unity's bool conversion is false for a destroyed object, so this checks that the wall
		// itself is gone three seconds later.
		Assert.False(wall);
	}

	[Fact]
	public void AirRaidBombsARailCell()
	{
		var play = Play.Scene("level_3_4");
		play.Type("wait 1", "click BeginButton", "click BuildButton", "cell 6 5", "press", "cell 6 9", "lift", "wait 2", "click ControlButton");
		// Range(6, 4) gives rows 6 to 9, all on the new track in column 6.
		var painted = Enumerable.Range(6, 4).Select(y => The.Game.World.GetCell(6, y)).ToList();
		Assert.All(painted, c => Assert.NotEqual(0, c.RailPair.Mask));
		// 50 seconds pass with no plane, and it is then expected within 60 more, from 1939 on.
		play.Type("key Alpha4", "wait 50");
		Assert.False(Shown("Plane(Clone)"));

		play.Until(() => Shown("Plane(Clone)"), 60);
		Assert.True(The.Game.Year >= 1939);
		play.Until(() => Play.All<WWIBomb>().Any(), 60);
		var bomb = Play.All<WWIBomb>().Single();
		Assert.Contains(bomb.target, painted);
		play.Type("wait 0.5");
		// Half a second after the bomb appears, its target cell's rail Mask is zero and its rail
		// is gone.
		Assert.Equal(0, bomb.target.RailPair.Mask);
		Assert.True(Shown("Explosion(Clone)"));
		Assert.Contains(EngineLoop.Objects, o => o.name == "Crater(Clone)" && CellOf(o.transform) == bomb.target);
	}

	[Fact]
	public void RocketTrainsAdvanceTheRocketAndTheLastLaunchesIt()
	{
		var play = Play.Scene("level_3_5");
		var baikonur = Play.All<BaikonurLevel>().Single();
		var rocket = baikonur.rocket.GetComponent<Animation>();
		play.Type("wait 1", "click BeginButton", "click BuildButton", "cell 21 1", "press", "cell 23 14", "lift", "wait 2", "click ControlButton", "key Alpha4", "wait 36.5");
		Assert.True(baikonur.notifier.image.gameObject.activeSelf);
		Assert.DoesNotContain(The.Game.Trains, t => t.SpecialTrainId != 0);

		// When a regular train leaves Blue's depot on the one track is random: with this seed none meets a rocket train.
		UnityEngine.Random.InitState(3);
		var stages = new List<string>();
		var rockets = new HashSet<VagonType>();
		// Up to 60 one-second steps, stopping early once the game has Ended.
		for (var i = 0; i < 60 && !The.Game.Ended; i++)
		{
			play.Type("wait 1");
			// Each clip name is recorded once, in the order it is first seen playing, so the
			// stages must come in order.
			if (rocket.isPlaying && !stages.Contains(rocket.clip.name))
				stages.Add(rocket.clip.name);
			// The last wagon of each special train is collected in a set, so a train seen in many
			// steps counts once.
			rockets.UnionWith(The.Game.Trains.Where(t => t.SpecialTrainId != 0).Select(t => t.Vagons.Last()));
		}
		Assert.Equal(new[] { "stage1", "stage2", "stage3" }, stages);
		Assert.Equal(new[] { VagonType.Rocket1, VagonType.Rocket2, VagonType.Rocket3 }, rockets.OrderBy(v => v));
		Assert.True(baikonur.particles.gameObject.activeSelf);
		Assert.Contains("Title: Mission accomplished", play.Screen());
	}

	[Fact]
	public void CrashedRocketTrainLosesTheLevel()
	{
		var play = Play.Scene("level_3_5");
		// No track is built, so the rocket train must crash and end the level within about ten
		// seconds after second 36.
		play.Type("wait 1", "click BeginButton", "key Alpha4", "wait 36");
		Assert.False(The.Game.Ended);
		play.Until(() => The.Game.Ended, 10);
		Assert.Contains(The.Game.Trains, t => t.SpecialTrainId != 0 && t.Crashed);
		play.Type("wait 1");
		Assert.Contains("Message: The special train crashed.", play.Screen());
	}

	[Fact]
	public void TimetabledTrainsLeaveTheirCellInTheirYears()
	{
		var play = Play.Scene("level_4_6");
		var yamato = Play.All<YamatoLevel>().Single();
		var station = yamato.GetComponent<Animation>();
		Assert.True(station.IsPlaying("Wait"));
		play.Type("wait 1", "click BeginButton", "key Alpha4", "wait 10.5");
		Assert.True(yamato.trainNotifier.image.gameObject.activeSelf);
		Assert.DoesNotContain(The.Game.Trains, t => t.Vagons.Contains(VagonType.PassengerJap4));

		play.Type("wait 1");
		var train = The.Game.Trains.Single(t => t.Vagons.Contains(VagonType.PassengerJap4));
		// The timetabled train appears on cell 28,10 heading Left, with all its wagons
		// PassengerJap4.
		Assert.Equal((28, 10), (CellOf(train).X, CellOf(train).Y));
		Assert.Equal(Dir.Left, train.Dir);
		Assert.All(train.Vagons, v => Assert.Equal(VagonType.PassengerJap4, v));
		Assert.Contains(train.Destination, yamato.destinations);
		play.Type("wait 8");
		Assert.True(station.IsPlaying("Clip0"));
	}

	[Fact]
	public void TimetabledTrainSentOnFromAnotherDepotIsTurnedBackAtTheEastEdge()
	{
		var play = Play.Scene("level_4_6");
		play.Type("wait 1", "click BeginButton", "wait 1", "click BuildButton");
		// The timetable's track west, then down to Navy's rail end.
		play.Drag(28, 10, 24, 10, 23, 11, 23, 14);
		play.Type("wait 3", "click ControlButton", "key Alpha4");
		play.Until(() => The.Game.Trains.Any(), 30);
		var train = The.Game.Trains.Single(t => t.Vagons.Contains(VagonType.PassengerJap4));
		Assert.NotEqual(Depot.DepotColor.Navy, train.Destination.color);
		// Each leg of the route is polled with its own short cap and asserted, so a stalled train
		// fails at the leg where it stopped.
		Assert.True(play.Until(() => CellOf(train).Y == 15, 10));
		// Sent on, it runs east to the edge's track and comes back from it.
		Assert.True(play.Until(() => CellOf(train).X == 28, 10));
		// Reaching column 28 and then going below 26 shows that the train turned back and did not
		// crash.
		Assert.True(play.Until(() => CellOf(train).X < 26, 5));
		Assert.Contains(train, The.Game.Trains);
		Assert.False(train.Crashed);
	}

	[Fact]
	public void MegatrainCrashesATrainAndTheEdgeTurnsTrainsBack()
	{
		var play = Play.Scene("level_4_5");
		var level = Play.All<MegatrainLevel>().Single();
		play.Type("wait 1", "click BeginButton");
		play.Until(() => The.Game.Departators.Any(d => d.TrainWaiting), 60);
		var depot = The.Game.Departators.First(d => d.TrainWaiting);
		var exit = CellOf(depot).Y + (depot.GetComponent<CellAligned>().direction == CellAligned.FacadeDirection.North ? 1 : -1);
		play.Type("click BuildButton", "cell " + CellOf(depot).X + " " + exit, "press", "cell 1 10", "lift", "wait 2", "click ControlButton");
		Dispatch(play);
		var train = The.Game.Trains.Single();
		var edge = The.Game.World.GetCell(1, 10);
		play.Until(() => CellOf(train) == edge, 60);
		// Waits until Dir has none of the three leftward bits, that is, the train has turned at
		// the edge cell.
		play.Until(() => (train.Dir & (Dir.Left | Dir.UpLeft | Dir.DownLeft)) == 0, 2);
		Assert.False(train.Crashed);
		Assert.Contains(train.AffectedCells, c => c.Y == 10);
		play.Type("click StopTrainButton");

		// Polls until a crash or a year cap of 2004.3, whichever comes first; the asserts then
		// require both a crash and a year past 2004.
		play.Until(() => train.Crashed || The.Game.Year >= 2004.3f, 100);
		Assert.True(The.Game.Year > 2004);
		Assert.True(train.Crashed && The.Game.MegatrainCrash);
		play.Until(() => The.Game.Year >= 2007.8f, 100);
		Assert.True(level.notifier.image.gameObject.activeSelf);
	}

	[Fact]
	public void StadiumWaterTexturesAndBrokenRailsFollowTheGame()
	{
		var play = Play.Scene("level_4_3");
		var broken = Play.All<BrokenRails>().Single().GetComponent<Animation>();
		var water = Play.All<Water>().Single().GetComponent<Renderer>().material;
		var river = Play.All<ScrollTexture>().Single().GetComponent<Renderer>().material;
		var stadium = Play.All<StadiumLevel>().Single().GetComponent<Animation>();
		Assert.True(stadium.IsPlaying("Wait"));
		var addOn = Play.All<VisibleInDLC>().Single();
		// The add-on object starts with both its renderer and its collider disabled.
		Assert.False(addOn.GetComponent<MeshRenderer>().enabled || addOn.GetComponent<MeshCollider>().enabled);
		play.Type("wait 2.5");
		Assert.Equal("Show", broken.clip.name);
		// At 2.5 seconds the Show clip is set but not yet playing; it plays a second later and
		// gives way to Loop a second after that.
		Assert.False(broken.isPlaying);
		play.Type("wait 1");
		Assert.True(broken.IsPlaying("Show"));
		play.Type("wait 1");
		Assert.True(broken.IsPlaying("Loop"));

		play.Type("click BeginButton", "wait 1");
		var waves = water.GetVector("WaveSpeed");
		Assert.NotEqual(Vector4.zero, waves);
		var offset = river.mainTextureOffset;
		play.Type("click PauseButton", "wait 1");
		// Pausing sets WaveSpeed to zero and freezes the river offset; resuming brings back the
		// same vector and moves the offset again.
		Assert.Equal(Vector4.zero, water.GetVector("WaveSpeed"));
		Assert.Equal(offset, river.mainTextureOffset);
		play.Type("click ResumeButton", "wait 1");
		Assert.Equal(waves, water.GetVector("WaveSpeed"));
		Assert.NotEqual(offset, river.mainTextureOffset);

		play.Type("key Alpha4", "wait 18.5");
		Assert.True(stadium.IsPlaying("Clip0"));
	}
}
