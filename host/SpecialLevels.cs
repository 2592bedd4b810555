using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;
using static LevelScene;

/// <summary>The level scripts that make a few levels special, and the tutorial (see README).</summary>
public static class SpecialLevels
{
	public static void Place(int season, int level)
	{
		switch (season * 10 + level)
		{
			case 11: Tutorial(); break;
			case 33: Wall(); break;
			case 34: AirRaids(); break;
			case 35: Rocket(); break;
			case 43: Stadium(); break;
			case 45: Megatrain(); break;
			case 46: Timetable(); break;
		}
	}

	private static Transform UiRoot { get { return GameObject.Find("UI Root").transform; } }

	private static Depot DepotOf(string colour) { return GameObject.Find("Depot" + colour).GetComponent<Depot>(); }

	/// <summary>The first level's tutorial: its dialogs, pointer, tooltip and the two tracks it shows to draw.</summary>
	private static void Tutorial()
	{
		var tutorial = Ui<TutorialUI>("Tutorial", UiRoot);
		tutorial.textDialogPrefab = Prefab(() => TutorialDialog("TutorialTextDialog", false));
		tutorial.imageDialogPrefab = Prefab(() => TutorialDialog("TutorialImageDialog", true));
		tutorial.pointerPrefab = Prefab(() => Picture("TutorialPointer", null));
		tutorial.handPrefab = Prefab(() => Picture("TutorialHand", null));
		tutorial.arrowPrefab = Prefab(() => Picture("TutorialArrow", null));
		tutorial.tooltipPrototype = Prefab(() => { var t = Ui<TooltipPrototype>("TutorialTooltip", null); Fill(t); return t; });
		var left = GameObject.Find("LeftPanel").transform;
		tutorial.buildButton = left.Find("BuildButton").GetComponent<RectTransform>();
		tutorial.addTrainButton = left.Find("AddTrainButton").GetComponent<RectTransform>();
		tutorial.buildButtonIOS = Ui("BuildButtonIOS", left).GetComponent<RectTransform>();
		tutorial.addTrainButtonIOS = Ui("AddTrainButtonIOS", left).GetComponent<RectTransform>();
		tutorial.buildButtonIOS.gameObject.SetActive(false);
		tutorial.addTrainButtonIOS.gameObject.SetActive(false);
		// Red's exit up and over to Navy's, then Yellow's exit down and over to that track.
		tutorial.path1 = Path("TutorialPath1", out tutorial.path1points, (6, 5), (6, 8), (15, 8), (15, 5));
		tutorial.path2 = Path("TutorialPath2", out tutorial.path2points, (23, 14), (23, 8), (16, 8));
	}

	private static TutorialDialog TutorialDialog(string name, bool image)
	{
		var dialog = Ui<TutorialDialog>(name, null);
		dialog.window = Ui("Window", dialog.transform).GetComponent<RectTransform>();
		if (image)
			Ui<Image>("Image", dialog.window, 0, 100);
		dialog.label = Text("TutorialText", dialog.window);
		dialog.closeButton = Button("CloseButton", dialog.window, dialog, "OnCloseButtonClick", 0, -100);
		return dialog;
	}

	private static RectTransform Picture(string name, Transform parent)
	{
		return Ui<Image>(name, parent).GetComponent<RectTransform>();
	}

	private static GameObject Path(string name, out List<Transform> points, params (int x, int y)[] cells)
	{
		var path = Obj(name);
		points = cells.Select((c, i) => Obj("Point" + i, path.transform, CellCentre(c.x, c.y)).transform).ToList();
		return path;
	}

	/// <summary>A wall down column 19 that falls in 1930 and takes its segments with it.</summary>
	private static void Wall()
	{
		var wall = Obj<BerlinWall>("Wall");
		wall.transform.position = CellCentre(19, 10);
		wall.wallAnimation = Clips(wall.gameObject, ("Fall", 2f));
		wall.audioSource = wall.gameObject.AddComponent<AudioSource>();
		wall.crashYear = 1930f;
		wall.objectssToDelete = Enumerable.Range(1, 18).Select(y => Segment("WallSegment", 19, y)).ToList();
	}

	private static Deletable Segment(string name, int x, int y)
	{
		var go = Obj(name, null, CellCentre(x, y));
		go.AddComponent<CellAligned>().slightlyRotated = false;
		go.AddComponent<BoxCollider>().size = new Vector3(1.8f, 3, 1.8f);
		go.AddComponent<MeshRenderer>();
		var deletable = go.AddComponent<Deletable>();
		deletable.penalty = 50000;
		return deletable;
	}

	/// <summary>Air raids from 1939: a plane crosses west to east and bombs a rail cell.</summary>
	private static void AirRaids()
	{
		var raids = Obj<WWILevel>("AirRaids");
		raids.startPoint = Obj("PlaneStart", null, new Vector3(-20, 40, 20)).transform;
		raids.endPoint = Obj("PlaneEnd", null, new Vector3(80, 40, 20)).transform;
		raids.planePrefab = Prefab(() => { var plane = Obj("Plane"); plane.AddComponent<MeshRenderer>(); return plane; });
		raids.bombPrefab = Prefab(() =>
		{
			var bomb = Obj<WWIBomb>("Bomb");
			bomb.gameObject.AddComponent<MeshRenderer>();
			bomb.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 0.3f);
			bomb.gameObject.AddComponent<Rigidbody>();
			bomb.audioSource = bomb.gameObject.AddComponent<AudioSource>();
			bomb.fallClip = new AudioClip { name = "BombFall" };
			bomb.explosionClip = new AudioClip { name = "BombExplosion" };
			return bomb;
		});
		raids.years = new List<float> { 1939, 1941, 1943 };
	}

	/// <summary>
	/// Three rocket trains come in from the south edge at column 21 for the Blue depot, the third
	/// launches the rocket; trains that run onto the start track are turned back.
	/// </summary>
	private static void Rocket()
	{
		var baikonur = Obj<BaikonurLevel>("Baikonur");
		baikonur.startPoint = EdgeTrack("RocketTrainsStart", 21, 0, 21, 1, CellAligned.FacadeDirection.North);
		baikonur.notifier = Notifier("RocketTrainsNotifier", 21, 1);
		baikonur.notifier.reverseCellAligned = baikonur.startPoint;
		baikonur.rocket = Obj("Rocket", null, CellCentre(26, 10));
		Clips(baikonur.rocket, ("stage1", 2f), ("stage2", 2f), ("stage3", 6f));
		baikonur.rocketSoundSource = baikonur.rocket.AddComponent<AudioSource>();
		baikonur.rocketSound = new AudioClip { name = "RocketLaunch" };
		baikonur.particles = Obj<ParticleSystem>("RocketFire", baikonur.rocket.transform);
		baikonur.particles.gameObject.SetActive(false);
		var stages = new[] { (time: 150f, part: VagonType.Rocket1), (time: 200f, part: VagonType.Rocket2), (time: 250f, part: VagonType.Rocket3) };
		baikonur.specialTrains = stages.Select(s => new BaikonurLevel.SpecialTrainInfo
		{
			time = s.time, destination = DepotOf("Blue"), typeIndex = 0, vagonsType = new List<VagonType> { VagonType.Cargo, s.part }, reward = 5000,
		}).ToList();
		Obj<DefeatLimiterSpecialTrainCrashed>("SpecialTrainCrashed");
	}

	/// <summary>
	/// Track off the map's edge: straight rails on the edge cell and the next one, along the
	/// facade's direction; the returned mark is the inner cell.
	/// </summary>
	private static CellAligned EdgeTrack(string name, int edgeX, int edgeY, int x, int y, CellAligned.FacadeDirection direction)
	{
		var northSouth = direction == CellAligned.FacadeDirection.North || direction == CellAligned.FacadeDirection.South;
		foreach (var (cx, cy) in new[] { (edgeX, edgeY), (x, y) })
		{
			var rails = Obj("EdgeRails", null, CellCentre(cx, cy)).AddComponent<PremadeRails>();
			rails.GetComponent<CellAligned>().slightlyRotated = false;
			rails.n = rails.s = northSouth;
			rails.e = rails.w = !northSouth;
			rails.autoRecreate = true;
		}
		var mark = Obj(name, null, CellCentre(x, y)).AddComponent<CellAligned>();
		mark.slightlyRotated = false;
		mark.direction = direction;
		return mark;
	}

	/// <summary>The blinking sign over a cell where trains come in from off the screen.</summary>
	private static OutOfScreenTrainLimiter Notifier(string name, int x, int y)
	{
		var notifier = Obj<OutOfScreenTrainLimiter>(name);
		notifier.transform.position = CellCentre(x, y);
		notifier.uiObject = Ui(name + "Icon", UiRoot.Find("Icons")).GetComponent<RectTransform>();
		notifier.image = Ui<Image>("Semaphore", notifier.uiObject);
		notifier.left = new Sprite { name = "SemaphoreLeft" };
		notifier.right = new Sprite { name = "SemaphoreRight" };
		return notifier;
	}

	/// <summary>The stadium that grows with the level, a river whose water and texture stop in a pause, broken rails, an add-on building.</summary>
	private static void Stadium()
	{
		var stadium = Obj<StadiumLevel>("Stadium");
		stadium.transform.position = CellCentre(26, 9);
		stadium.animationsCount = 4;
		Clips(stadium.gameObject, ("Wait", 1f), ("Clip0", 3f), ("Clip1", 3f), ("Clip2", 3f));

		var river = Obj("River", null, CellCentre(3, 10));
		var reducer = river.AddComponent<WaterReducer>();
		reducer.water = Obj<Water>("Water", river.transform);
		reducer.water.GetComponent<Renderer>().material.SetVector("WaveSpeed", new Vector4(1, 1, -1, -1));
		reducer.planes = new[] { Obj("WaterPlane0", river.transform), Obj("WaterPlane1", river.transform) };
		river.AddComponent<MeshRenderer>();
		river.AddComponent<ScrollTexture>().speed = new Vector2(0.001f, 0);

		// The broken rails wait in their Idle clip, whose end event starts them.
		var broken = Obj<BrokenRails>("BrokenRails");
		broken.transform.position = CellCentre(20, 1);
		var animation = Clips(broken.gameObject, ("Idle", 2f), ("Show", 1f), ("Loop", 1f));
		animation.GetClip("Idle").AddEvent(new AnimationEvent { time = 2f, functionName = "StartAnimation" });
		animation.Play();

		var addOn = Obj<VisibleInDLC>("AddOnBuilding");
		addOn.transform.position = CellCentre(10, 18);
		addOn.gameObject.AddComponent<MeshRenderer>();
		addOn.gameObject.AddComponent<MeshCollider>();
	}

	/// <summary>
	/// The megatrain crosses row 10 west to east in the listed years; the sign warns at its way in,
	/// and trains that run onto the west edge's track are turned back.
	/// </summary>
	private static void Megatrain()
	{
		var level = Obj<MegatrainLevel>("MegatrainLevel");
		level.start = Obj("MegatrainStart", null, CellCentre(-4, 10)).transform;
		level.end = Obj("MegatrainEnd", null, CellCentre(Width + 4, 10)).transform;
		level.trainPrefab = Prefab(() =>
		{
			var train = Obj<Megatrain>("Megatrain");
			train.gameObject.AddComponent<BoxCollider>().size = new Vector3(12, 1.6f, 1.6f);
			train.gameObject.AddComponent<MeshRenderer>();
			return train.gameObject;
		});
		level.years = new List<float> { 2004, 2008, 2012, 2016 };
		level.notifier = Notifier("MegatrainNotifier", 1, 10);
		level.notifier.megatrainLevel = level;
		level.notifier.reverseCellAligned = EdgeTrack("ReverseCell", 0, 10, 1, 10, CellAligned.FacadeDirection.East);
	}

	/// <summary>Timetabled trains of Japanese coaches come in from the east edge in the listed years; the station's clips follow the level.</summary>
	private static void Timetable()
	{
		var yamato = Obj<YamatoLevel>("Timetable");
		yamato.transform.position = CellCentre(26, 12);
		yamato.animationsCount = 4;
		Clips(yamato.gameObject, ("Wait", 1f), ("Clip0", 3f), ("Clip1", 3f), ("Clip2", 3f));
		yamato.startCell = EdgeTrack("TimetableStart", Width - 1, 10, Width - 2, 10, CellAligned.FacadeDirection.West);
		yamato.trainTypeIndex = 3;
		yamato.vagonType = VagonType.PassengerJap4;
		yamato.destinations = new[] { DepotOf("Red"), DepotOf("Navy"), DepotOf("Yellow") };
		yamato.trainSpawnYears = new[] { 1903f, 1906f, 1909f, 1912f, 1915f, 1918f };
		yamato.trainNotifier = Notifier("TimetableNotifier", Width - 2, 10);
		yamato.trainNotifier.reverseCellAligned = yamato.startCell;
	}
}
