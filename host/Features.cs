using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Build;
using static LevelScene;

/// <summary>
/// The map's building blocks that some level scenes carry (see README, "Levels"): bridges and
/// tunnels, cities that come later, sandbox timetables and routes, filled areas and ground rules,
/// with the scene values their code reads.
/// </summary>
public static class Features
{
	private const int A = 1, B = 2, E = 16, F = 32;

	/// <summary>Each sandbox level's timetable and the groups it spawns: depots take the first groups, villages the rest.</summary>
	private static readonly Dictionary<string, (Type table, int groups)> _sandboxes = new Dictionary<string, (Type, int)>
	{
		["1_5"] = (typeof(Sandbox1), 63), ["1_6"] = (typeof(Sandbox3_3), 127), ["2_1"] = (typeof(Sandbox3), 255),
		["2_2"] = (typeof(Sandbox4), 255), ["2_3"] = (typeof(Sandbox5), 255), ["2_4"] = (typeof(Sandbox2), 239),
	};

	private static readonly (int x, int y)[] _villages = { (3, 7), (27, 8), (10, 13) };

	public static void Place(int season, int level)
	{
		var key = season + "_" + level;
		var depots = UnityEngine.Object.FindObjectsOfType<Depot>();
		var sheduler = GameObject.Find("DelayedObjectSheduler").GetComponent<DelayedCityObjectSheduler>();
		if (_sandboxes.TryGetValue(key, out var sandbox))
			Sandbox(sheduler, depots, sandbox.table, sandbox.groups);
		switch (key)
		{
			case "1_3": Bridges(sheduler, depots); break;
			case "1_4": LaterCities(sheduler, depots); break;
			case "1_5": Routes(depots); break;
			case "2_5": FilledAreas(); break;
			case "2_6": GroundRules(depots); break;
		}
	}

	private static GameObject Delay(GameObject go, int group)
	{
		go.AddComponent<DelayedObject>().groupId = group;
		return go;
	}

	private static GameObject Model(string name, Vector3 size, Vector3? position = null)
	{
		var go = Obj(name, null, position);
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, size);
		return go;
	}

	private static GameObject Town(int x, int y)
	{
		var go = House("Town", 1700, 3000, 500).gameObject;
		go.transform.position = CellCentre(x, y);
		return go;
	}

	/// <summary>An object of width x height cells whose lower left cell is x, y, placed at the centre of its cells.</summary>
	private static T Area<T>(string name, int x, int y, int width, int height) where T : Component
	{
		var go = Obj(name, null, (CellCentre(x, y) + CellCentre(x + width - 1, y + height - 1)) * 0.5f);
		var aligned = go.AddComponent<CellAligned>();
		aligned.width = width;
		aligned.height = height;
		aligned.slightlyRotated = false;
		return go.AddComponent<T>();
	}

	/// <summary>A bridge spans its longer side; a tunnel is a bridge without train effects and middle models.</summary>
	private static GameObject Span(string name, int x, int y, int width, int height, bool tunnel)
	{
		var bridge = Area<Bridge>(name, x, y, width, height);
		bridge.disableTrainEffects = tunnel;
		bridge.startSections = new List<GameObject> { Prefab(() => Model(name + "End", Vector3.one * 2)) };
		bridge.repeatSections = tunnel ? new List<GameObject>() : new List<GameObject> { Prefab(() => Model(name + "Span", Vector3.one * 2)) };
		return bridge.gameObject;
	}

	/// <summary>A fixed bridge, a tunnel that comes at 10 s (group A) and a bridge that comes with Red's depot at 20 s (group B).</summary>
	private static void Bridges(DelayedCityObjectSheduler sheduler, Depot[] depots)
	{
		Span("Bridge", 9, 8, 1, 4, false);
		Delay(Span("Tunnel", 17, 11, 5, 1, true), A);
		Delay(Span("LateBridge", 25, 6, 1, 3, false), B);
		Delay(depots[4].gameObject, B);
		sheduler.items.Add(new DelayedCityObjectSheduler.Item { delay = 10, groupMask = A });
		sheduler.items.Add(new DelayedCityObjectSheduler.Item { delay = 20, groupMask = B });
	}

	/// <summary>
	/// Red's and Violet's depots with their towns (groups A, B) come at 10 s and 40 s in shuffled
	/// order; the suburb of the first (E follows A, F follows B) at 70 s, the other at 100 s.
	/// </summary>
	private static void LaterCities(DelayedCityObjectSheduler sheduler, Depot[] depots)
	{
		Delay(depots[4].gameObject, A);
		Delay(Town(25, 3), A);
		Delay(Town(26, 6), E);
		Delay(depots[5].gameObject, B);
		Delay(Town(8, 16), B);
		Delay(Town(8, 12), F);
		var shuffler = sheduler.gameObject.AddComponent<DelayedGroupsShuffler>();
		shuffler.shuffleC = shuffler.shuffleD = false;
		foreach (var (delay, mask) in new[] { (10, A), (40, B), (70, E), (100, E | F) })
			sheduler.items.Add(new DelayedCityObjectSheduler.Item { delay = delay, groupMask = mask });
	}

	private static void Sandbox(DelayedCityObjectSheduler sheduler, Depot[] depots, Type table, int groups)
	{
		sheduler.gameObject.AddComponent(table);
		using (var cities = depots.Select(d => d.gameObject).Concat(_villages.Select(v => Town(v.x, v.y))).GetEnumerator())
			for (var group = 1; group < 256; group <<= 1)
				if ((groups & group) != 0 && cities.MoveNext())
					Delay(cities.Current, group);
	}

	/// <summary>
	/// Waypoints at the depots, each linked to the nearer of two crossings; the crossings are
	/// joined by a north way (rocks in its west half) and a south way (rocks in its west half, a
	/// causeway that its east half needs).
	/// </summary>
	private static void Routes(Depot[] depots)
	{
		Waypoint Point(string name, Vector3 at, Depot depot = null)
		{
			var point = Obj(name, null, at).AddComponent<Waypoint>();
			point.depot = depot;
			return point;
		}
		SandboxLevel.WaypointLink Link(Waypoint a, Waypoint b, bool required, params GameObject[] objects)
		{
			return new SandboxLevel.WaypointLink { a = a, b = b, objectRequred = required, relatedObjects = objects.ToList() };
		}
		var west = Point("West", CellCentre(9, 10));
		var east = Point("East", CellCentre(20, 10));
		var north = Point("North", CellCentre(14, 14));
		var south = Point("South", CellCentre(14, 6));
		var level = Obj<SandboxLevel>("SandboxLevel");
		level.links = depots.Select(d => Link(Point("WP", d.transform.position, d),
			(d.transform.position - west.transform.position).sqrMagnitude < (d.transform.position - east.transform.position).sqrMagnitude ? west : east, false)).ToList();
		level.links.Add(Link(west, north, false, Rock("NorthRock", 12, 13), Rock("NorthRock", 13, 13)));
		level.links.Add(Link(north, east, false));
		level.links.Add(Link(west, south, false, Rock("SouthRock", 12, 7), Rock("SouthRock", 13, 7)));
		level.links.Add(Link(south, east, true, Model("Causeway", new Vector3(1.6f, 0.2f, 1.6f), CellCentre(17, 7))));
	}

	private static GameObject Rock(string name, int x, int y)
	{
		var rock = Model(name, new Vector3(1.2f, 1.2f, 1.2f), CellCentre(x, y));
		rock.AddComponent<Deletable>().penalty = 1000;
		return rock;
	}

	/// <summary>
	/// A woodland area of 6 x 4 cells with boulders and buildings of four price classes, two cells
	/// of it kept free; a random town building and a random landmark of the level's era; a round
	/// wood with its centre kept free.
	/// </summary>
	private static void FilledAreas()
	{
		// Made before the area, so that its cells are kept before the area fills.
		Area<RandomAreaExcluder>("KeepFree", 17, 9, 2, 1);
		var area = Area<RandomArea>("Woodland", 16, 7, 6, 4);
		area.blockedCellCount = 3;
		area.blockers = new List<Undeletable> { Prefab(() => Filler("Boulder", 0).AddComponent<Undeletable>()) };
		area.blockers[0].gameObject.AddComponent<RandomAreaBlocker>().allowRotate = true;
		area.fillers = new[] { ("Shrubs", 500), ("Barn", 3000), ("Manor", 8000), ("Castle", 20000) }.Select(f => Prefab(() => Filler(f.Item1, f.Item2))).ToList();
		area.cheapFilledCellCount = 4;
		area.averageFilledCellCount = 2;
		area.expensiveFilledCellCount = 1;
		area.ultraExpensiveFilledCellCount = 1;

		Area<RandomCityObject>("RandomTown", 12, 8, 1, 1).moneyLimit = 1000;
		var landmark = Obj<RandomObject>("RandomLandmark");
		landmark.transform.position = CellCentre(9, 13);
		landmark.objects = new List<GameObject> { Prefab(() => House("Windmill", 1700, 1900, 1500).gameObject), Prefab(() => House("Factory", 1900, 3000, 4000).gameObject) };

		Area<RandomAreaExcluder>("KeepFree", 26, 8, 1, 1);
		var wood = Obj<Foliage>("Wood");
		wood.transform.position = CellCentre(26, 8);
		wood.type = FoliageType.Round;
		wood.size = new Vector3(8, 8);
		wood.density = 0.1f;
		wood.prefabs = new List<GameObject> { Prefab(() => Special("Pine", SpecialObject.Type.Tree, 100)) };
	}

	private static GameObject Filler(string name, int penalty)
	{
		var go = Model(name, new Vector3(1.2f, 1.2f, 1.2f));
		if (penalty > 0)
			go.AddComponent<Deletable>().penalty = penalty;
		return go;
	}

	private static GameObject Special(string name, SpecialObject.Type type, int penalty, int x = 0, int y = 0)
	{
		var go = Filler(name, penalty);
		go.transform.position = CellCentre(x, y);
		go.AddComponent<SpecialObject>().type = type;
		return go;
	}

	/// <summary>
	/// Premade lines from Yellow to Violet (two pieces come back) and from Navy to Orange; Violet
	/// pays nothing and asks for coal; a sawmill by Navy; a cliff; a tree, a cow and a tank; a
	/// megarail strip that takes only north-south rails.
	/// </summary>
	private static void GroundRules(Depot[] depots)
	{
		foreach (var x in new[] { 6, 15 })
			for (var y = 6; y <= 13; y++)
			{
				var rails = Obj<PremadeRails>("Rails", null);
				rails.transform.position = CellCentre(x, y);
				rails.n = rails.s = true;
				rails.autoRecreate = x == 6 && (y == 9 || y == 10);
			}
		depots[5].gameObject.AddComponent<NonProfitDepot>().requiredVagonType = new List<VagonType> { VagonType.Coal };
		var sawmill = Town(16, 4);
		sawmill.name = "Sawmill";
		sawmill.AddComponent<Production>().vagonType = VagonType.Wood;

		Model("Cliff", new Vector3(5.6f, 2, 1.6f), CellCentre(10, 12)).AddComponent<Undeletable>();
		Special("Tree", SpecialObject.Type.Tree, 100, 19, 9);
		Special("Cow", SpecialObject.Type.Animal, 300, 20, 9);
		Special("Tank", SpecialObject.Type.Tank, 1000, 21, 9);
		Area<Megarails>("Megarails", 23, 6, 1, 4);
	}
}
