/*
 * Plays the maps' building blocks through the scripted host. Play.Scene loads a level, Play.Type
 * feeds it commands (waits, clicks, cell moves, presses and lifts), and the assertions read the
 * live state through The.Game, EngineLoop.Objects and Play.All. The helpers below all read
 * whatever game is loaded at the time, so they only work after a Play.Scene call. Tests that
 * switch The.ZenMode on set it back in a finally block, because that flag outlives the scene and
 * the tests run one after another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vnd.Env.Gog;
using Xunit;

/// <summary>The map's building blocks that the levels carry (README, "Levels"), played through the host.</summary>
public class FeatureTests
{
	/// <summary>
	/// Looks the cell up in the game that is loaded now, so the result belongs to the latest
	/// Play.Scene.
	/// </summary>
	private static Cell At(int x, int y) { return The.Game.World.GetCell(x, y); }

	/// <summary>
	/// Counts live objects by exact name, so clones must be asked for with their "(Clone)" suffix.
	/// </summary>
	private static int Count(string name) { return EngineLoop.Objects.Count(o => o.name == name); }

	/// <summary>
	/// A depot counts only once it is in The.Game.Departators under the name "Depot" plus its
	/// colour; before that the result is null, which the tests use to tell that it has not come
	/// yet.
	/// </summary>
	private static Departator Registered(string colour) { return The.Game.Departators.FirstOrDefault(d => d.name == "Depot" + colour); }

	/// <summary>
	/// Steps in 0.1 s waits, which move the level clock by the game's speed. At SpeedX4 one step
	/// adds about 0.4, so the clock can pass levelTime by up to one step's worth.
	/// </summary>
	private static void Until(Play play, float levelTime)
	{
		while (The.Game.LevelTime < levelTime)
			play.Type("wait 0.1");
	}

	[Fact]
	public void BridgeRailsAreProtectedAndTheirEndComesBack()
	{
		// level_1_3 carries a bridge, a late tunnel and a late bridge that belongs to Red's group.
		var play = Play.Scene("level_1_3");
		play.Type("wait 1", "click BeginButton");
		// Cells (9,8) to (9,11) hold the bridge's straight rails, and these rails are barred both
		// from building and from erasing.
		Assert.All(Enumerable.Range(8, 4).Select(y => At(9, y)), c => Assert.True(c.RailPair.Mask == (Dir.Up | Dir.Down) && c.buildRestricted && c.deleteRestricted));
		Assert.Equal(2, Count("BridgeEnd(Clone)"));
		Assert.Equal(2, Count("BridgeSpan(Clone)"));
		// The tunnel cell starts bare; its rail comes later, with its group.
		Assert.Equal(0, At(19, 11).RailPair.Mask);

		// A track joins the bridge's end; erasing that end brings the bridge's straight rail back.
		play.Type("click BuildButton", "cell 9 12", "press", "cell 10 13", "cell 12 13", "lift", "wait 2");
		// The new track's first cell, (9,12), now bends from Down to UpRight.
		Assert.Equal(Dir.Down | Dir.UpRight, At(9, 12).RailPair.Mask);
		// Erases (9,10), a protected bridge rail, and (9,12), the end that the new track joined.
		play.Type("click DestroyButton", "cell 9 10", "press", "lift", "cell 9 12", "press", "lift", "wait 1");
		// The protected rail survives the eraser untouched.
		Assert.Equal(Dir.Up | Dir.Down, At(9, 10).RailPair.Mask);
		// Erasing the joined end puts the bridge's straight Up-Down rail back in place of the
		// bend.
		Assert.Equal(Dir.Up | Dir.Down, At(9, 12).RailPair.Mask);

		// The tunnel waits for its group's time.
		Until(play, 10.5f);
		Assert.All(Enumerable.Range(16, 7).Select(x => At(x, 11)), c => Assert.Equal(Dir.Left | Dir.Right, c.RailPair.Mask));
		// The tunnel cell itself hides the train's effects.
		Assert.True(At(19, 11).disableTrainEffects);
	}

	[Fact]
	public void InZenModeAWaitingBridgeComesByItsIconOrWithItsGroup()
	{
		// The flag is static and is not reset by loading a scene, so the finally block must clear
		// it for the later tests.
		The.ZenMode = true;
		try
		{
			var play = Play.Scene("level_1_3");
			play.Type("wait 1");
			Assert.Equal(0, At(19, 11).RailPair.Mask);
			// In zen mode the waiting tunnel shows an icon, and clicking it lays the tunnel at
			// once and removes the icon.
			play.Type("click TunnelButton");
			Assert.Equal(Dir.Left | Dir.Right, At(19, 11).RailPair.Mask);
			Assert.Equal(0, Count("TunnelButton"));

			// Red's depot shares the late bridge's group: calling the depot brings the bridge.
			Assert.Equal(0, At(25, 7).RailPair.Mask);
			Assert.Null(Registered("Red"));
			// The fifth city icon stands for Red's depot here; calling it registers the depot and
			// brings the late bridge of the same group with it.
			play.Type("click CityButton 5", "wait 0.1");
			Assert.NotNull(Registered("Red"));
			Assert.Equal(Dir.Up | Dir.Down, At(25, 7).RailPair.Mask);
			// Once the bridge has come, its icon is gone.
			Assert.Equal(0, Count("BridgeButton"));
		}
		finally
		{
			The.ZenMode = false;
		}
	}

	[Fact]
	public void LaterCitiesComeInShuffledOrderAndTheirSuburbsFollowThem()
	{
		var play = Play.Scene("level_1_4");
		// The 10 s item (group A, Red's) now names the group that comes first; suburbs follow their city.
		var redFirst = Play.All<DelayedGroupsShuffler>().Single().ShuffleMap[1] == 1;
		var (first, other) = redFirst ? ("Red", "Violet") : ("Violet", "Red");
		var towns = Play.All<CityObject>().Where(c => c.name == "Town").Select(c => c.GetComponent<Renderer>()).ToArray();
		// The code takes towns 0 and 1 as Red's town and suburb and towns 2 and 3 as Violet's, and
		// swaps the two pairs when Violet comes first.
		var (firstTown, firstSuburb, otherTown, otherSuburb) = redFirst ? (towns[0], towns[1], towns[2], towns[3]) : (towns[2], towns[3], towns[0], towns[1]);
		play.Type("wait 1", "click BeginButton", "click SpeedX4");

		Until(play, 9.5f);
		// Before the 10 s item fires, four depots are registered.
		Assert.Equal(4, The.Game.Departators.Count);
		Until(play, 12);
		Assert.NotNull(Registered(first));
		Assert.Null(Registered(other));
		Assert.True(firstTown.enabled && !otherTown.enabled);
		// By 42 s the second city is in as well, while the first city's suburb is still off.
		Until(play, 42);
		Assert.NotNull(Registered(other));
		Assert.True(otherTown.enabled && !firstSuburb.enabled);
		Until(play, 72);
		Assert.True(firstSuburb.enabled && !otherSuburb.enabled);
		Until(play, 120);
		Assert.True(otherSuburb.enabled);
		// Each of the two late depots has sent off or received at least one train by 120 s.
		Assert.All(new[] { Registered(first), Registered(other) }, d => Assert.True(d.TrainsDeparted + d.TrainsTargeted > 0));
	}

	[Fact]
	public void SandboxTimetableSpawnsItsPairAndLaterCitiesAtItsTimes()
	{
		var play = Play.Scene("level_1_5");
		play.Type("wait 1", "click BeginButton", "click SpeedX4");
		// Records, for each group bit, the level time at which it was first seen spawned.
		var times = new Dictionary<int, float>();
		while (The.Game.LevelTime < 121)
		{
			play.Type("wait 0.1");
			// Walks the single-bit group values 1, 2, 4, 8, 16 and 32.
			for (var g = 1; g < 64; g <<= 1)
				if (The.Game.DelayedObjectSheduler.IsGroupSpawned(g) && !times.ContainsKey(g))
					times[g] = The.Game.LevelTime;
		}
		// At 0 one of 16, 2 and one of 1, 8, 4, 32; at 2 and at 120 the partner of that one (1-8, 4-32), or 16 or 2.
		var pair = times.Where(t => t.Value < 1).Select(t => t.Key).ToList();
		Assert.Equal(2, pair.Count);
		// The pair's member that is neither 16 nor 2 is one of 1, 8, 4 or 32.
		var one = pair.Single(g => g != 16 && g != 2);
		// XOR with 9 swaps 1 and 8, and XOR with 36 swaps 4 and 32. For example one = 4 gives 4 ^
		// 36 = 32, so the choices are {32, 16, 2}.
		var choices = new[] { one ^ (one == 1 || one == 8 ? 9 : 36), 16, 2 };
		Assert.Contains(times.Single(t => t.Value > 1.9f && t.Value < 2.6f).Key, choices);
		Assert.Contains(times.Single(t => t.Value >= 120 && t.Value < 120.6f).Key, choices);
		// Exactly four group bits spawn by 121 s: the pair, one more at about 2 s and one at 120
		// s.
		Assert.Equal(4, times.Count);
		Assert.Equal(4, The.Game.Departators.Count);
	}

	[Theory]
	[InlineData("level_1_6", 1, new[] { 9, 33, 34, 18 })]
	[InlineData("level_2_1", 0, new[] { 5, 20, 65, 80 })]
	[InlineData("level_2_2", 0, new[] { 9, 20, 96, 130 })]
	[InlineData("level_2_3", 1, new[] { 9, 20, 34, 192 })]
	[InlineData("level_2_4", 0, new[] { 3, 6, 96, 192 })]
	public void EachSandboxLevelStartsWithAPairItsTableLists(string level, float time, int[] pairs)
	{
		// Each row gives a level, the second at which its first pair appears, and the sums its
		// table allows.
		var play = Play.Scene(level);
		play.Type("wait 1", "click BeginButton");
		Until(play, time + 0.1f);
		// Adds up the bits of the groups 1 << 0 to 1 << 7 that have spawned. For example, groups 1
		// and 8 give 9.
		var spawned = Enumerable.Range(0, 8).Select(g => 1 << g).Where(g => The.Game.DelayedObjectSheduler.IsGroupSpawned(g));
		Assert.Contains(spawned.Sum(), pairs);
		play.Type("wait 0.1");
		// One short wait later, the pair is visible as exactly two registered depots and enabled
		// towns together.
		Assert.Equal(2, The.Game.Departators.Count + Play.All<CityObject>().Count(c => c.name == "Town" && c.enabled));
	}

	[Fact]
	public void SandboxRouteClearsOneWayBetweenTheCrossings()
	{
		// The route's choice is made at load, so 0.1 s of play is enough to count its pieces.
		Play.Scene("level_1_5").Type("wait 0.1");
		var north = Count("NorthRock");
		var south = Count("SouthRock");
		// Exactly one of the two rocks is present, either the north one or the south one.
		Assert.Equal(2, north + south);
		// A causeway appears exactly when the south rock is absent.
		Assert.Equal(south == 0, Count("Causeway") == 1);
		// The route keeps ten waypoints; the later reload test names them as four crossings and
		// six depots.
		Assert.Equal(10, Play.All<Waypoint>().Length);
	}

	[Fact]
	public void FilledAreasPlaceObjectsOnFreeCellsOnly()
	{
		Play.Scene("level_2_5").Type("wait 1");
		// The filled area is x 16 to 21 and y 7 to 10, 24 cells in all.
		var area = Enumerable.Range(16, 6).SelectMany(x => Enumerable.Range(7, 4).Select(y => At(x, y))).ToList();
		// Maps an object's world position back to its cell, so that counts include only the placed
		// objects that fall inside the area.
		bool InArea(GameObject o) { return area.Contains(The.Game.World.GetCellAtPoint(o.transform.position)); }
		foreach (var (name, count) in new[] { ("Boulder(Clone)", 3), ("Shrubs(Clone)", 4), ("Barn(Clone)", 2), ("Manor(Clone)", 1), ("Castle(Clone)", 1) })
			Assert.Equal(count, EngineLoop.Objects.Count(o => o.name == name && InArea(o)));
		// Three of the area's cells end up barred from building.
		Assert.Equal(3, area.Count(c => c.buildRestricted));
		// Cells (17,9), (18,9) and (26,8) are left free: nothing to erase on them and building
		// allowed.
		Assert.All(new[] { At(17, 9), At(18, 9), At(26, 8) }, c => Assert.True(c.deletables.Count == 0 && !c.buildRestricted));

		// The building at (12,8) is either of the two listed kinds.
		Assert.Contains(At(12, 8).City.name, new[] { "Cottage(Clone)", "Shop(Clone)" });
		Assert.Equal(1, Count("Factory(Clone)"));
		Assert.Equal(0, Count("Windmill(Clone)"));
		var pines = Play.All<Deletable>().Where(d => d.name == "Pine(Clone)").ToList();
		Assert.Equal(5, pines.Count);
		// Each of the five pines takes a single cell within 4 units of the centre of cell (26,8).
		Assert.All(pines, p => Assert.True(p.AffectedCells.Count == 1 && (p.AffectedCells[0].Bounds.center - At(26, 8).Bounds.center).magnitude <= 4));
	}

	[Fact]
	public void NoRailsOnUndeletableGroundAndMegarailsTakeOnlyTheirDirection()
	{
		// A track drawn across the cliff goes round it, in steps to neighbours and rail turns only; one
		// drawn up the megarails is laid, a branch off them is refused.
		var play = Play.Scene("level_2_6");
		// The drag ends at (12,12) without a lift, so the painter's planned path can be read
		// before anything is laid.
		play.Type("wait 1", "click BeginButton", "click BuildButton", "cell 6 12", "press", "cell 7 12", "cell 12 12");
		// Keeps the same list object; later reads see it as it stands after the commands that
		// follow.
		var path = The.Game.Painter.PathCells;
		Assert.Equal(At(12, 12), path.Last());
		for (var i = 1; i < path.Count; i++)
			Assert.True(System.Math.Abs(path[i].X - path[i - 1].X) <= 1 && System.Math.Abs(path[i].Y - path[i - 1].Y) <= 1);
		// Lifts to lay the first path, lays a second one up the megarails from (23,5) to (23,11),
		// then, after 6 s, tries a branch from (23,8) toward (26,9).
		play.Type("lift", "cell 23 5", "press", "cell 23 6", "cell 23 11", "lift", "wait 6", "cell 23 8", "press", "cell 24 9", "cell 26 9", "lift", "wait 4");
		// Every cell of the first path carries a rail whose direction mask is valid.
		Assert.All(path, c => Assert.True(c.RailPair.Mask != 0 && Rail.IsMaskValid(c.RailPair.Mask)));
		// The straight cells (9,12) to (11,12) stay bare, so the laid path went round them.
		Assert.All(new[] { At(9, 12), At(10, 12), At(11, 12) }, c => Assert.Equal(0, c.RailPair.Mask));
		Assert.All(Enumerable.Range(6, 6).Select(y => At(23, y)), c => Assert.Equal(Dir.Up | Dir.Down, c.RailPair.Mask));
		// The branch off the megarails was refused, so (24,9) stays bare.
		Assert.Equal(0, At(24, 9).RailPair.Mask);
	}

	[Fact]
	public void ErasingCountsTreesAnimalsAndTanksAndMarkedPremadeRailsStay()
	{
		// Counter keys read from the platform's stats dictionary.
		var stats = new[] { "treesDestroyed", "animalsDestroyed", "tanksDestroyed" };
		// Reads the three counters and treats a missing key as 0, so a first run and a later run
		// compare the same way.
		int[] Stats() { return stats.Select(s => GogEnvironment.Instance.Stats.TryGetValue(s, out var v) ? v : 0).ToArray(); }
		// Taken before the scene loads, because the counters outlive it.
		var before = Stats();
		var play = Play.Scene("level_2_6");
		play.Type("wait 1", "click BeginButton");
		// Rows 6 to 13 of columns 6 and 15 start with premade Up-Down rails.
		Assert.All(Enumerable.Range(6, 8).SelectMany(y => new[] { At(6, y), At(15, y) }), c => Assert.Equal(Dir.Up | Dir.Down, c.RailPair.Mask));
		// Erases (19,9), (20,9) and (21,9), then the premade rails at (6,7) and (6,9).
		play.Type("click DestroyButton", "cell 19 9", "press", "lift", "cell 20 9", "press", "lift", "cell 21 9", "press", "lift",
			"cell 6 7", "press", "lift", "cell 6 9", "press", "lift", "wait 4");
		// Each counter grows by exactly one.
		Assert.Equal(before.Select(v => v + 1), Stats());
		Assert.Equal(1400, The.Game.Eraser.DestroyCosts);
		// The rail at (6,7) is erased, while the marked one at (6,9) stays.
		Assert.Equal(0, At(6, 7).RailPair.Mask);
		Assert.Equal(Dir.Up | Dir.Down, At(6, 9).RailPair.Mask);
	}

	[Fact]
	public void NonProfitDepotPaysNothingAndProductionLoadsItsGoods()
	{
		var play = Play.Scene("level_2_6");
		play.Type("wait 1", "click BeginButton", "click SpeedX4");
		var gains = 0;
		// Adds up only the gains; payments and costs are dropped by Max(0, d).
		The.Game.Money.Changed += d => gains += Mathf.Max(0, d);
		// Schedules a train from Yellow's depot to Violet's; this depot's reward is 0.
		Registered("Yellow").ScheduleTrain(false, Registered("Violet"));
		Assert.Equal(0, Registered("Yellow").Reward);
		play.Type("click CityButton 1");
		var coal = The.Game.Trains.Single().descriptor;
		Assert.All(coal.vagonTypes, t => Assert.Equal(VagonType.Coal, t));
		// Waits until the coal train has gone, whichever way it ends.
		while (The.Game.Trains.Count > 0)
			play.Type("wait 0.5");
		Assert.Contains(Registered("Violet").GetComponent<Depot>(), coal.visitedDepots);
		// The delivery to Violet paid nothing.
		Assert.Equal(0, gains);

		// The sawmill by Navy's depot: about half of the wagons from Navy carry wood.
		var navy = Registered("Navy");
		var orange = Registered("Orange").GetComponent<Depot>();
		// Deduplicates descriptors, because a train can still be in The.Game.Trains across several
		// of the one-second rounds.
		var departures = new HashSet<Departator.DepartureDescriptor>();
		// Six rounds of scheduling and dispatching from Navy toward Orange give enough wagons to
		// measure a share.
		for (var i = 0; i < 6; i++)
		{
			navy.ScheduleTrain(false, Registered("Orange"));
			play.Type("click CityButton 3", "wait 1");
			departures.UnionWith(The.Game.Trains.Select(t => t.descriptor).Where(d => d.destination == orange));
		}
		var wagons = departures.SelectMany(d => d.vagonTypes).ToList();
		// The share of wood wagons must fall between 30 % and 80 % of all wagons seen.
		Assert.InRange(wagons.Count(t => t == VagonType.Wood), wagons.Count * 0.3, wagons.Count * 0.8);
	}

	[Fact]
	public void SandboxRoutesReloadedKeepOnlyTheLiveWaypoints()
	{
		// Loading the level twice checks that the second load's waypoint list does not keep the
		// first load's entries.
		Play.Scene("level_1_5");
		Play.Scene("level_1_5").Type("wait 0.1");
		// The four crossings and a waypoint at each of the six depots.
		Assert.Equal(10, Waypoint.WaypointList.Count);
	}
}
