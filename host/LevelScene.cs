/*
 * Builds a whole level scene in code from two lookup tables keyed "season_level": one gives the
 * depot colours and the first train year, the other the depot places. Build makes terrain, camera
 * and its limiter sized from the grid constants, then the Game with its config, the screen UI, the
 * resource prefabs, the city prefabs, the depots in table order, fixed buildings and three
 * objectives. The helpers from Build fill what is wired by hand, and Fill then gives every
 * reference still empty a blank object. Order matters at the end: Features.Place looks up the
 * depots and the object named DelayedObjectSheduler, so both must exist before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

/// <summary>
/// A level scene as its file would hold it: one generic map of 30 x 20 cells with the depots of
/// the colours that the level's LevelSettings method prices, the game controller, the camera and
/// its limiter, the screen UI with its prefabs, the resource prefabs and the city buildings.
/// </summary>
public static class LevelScene
{
	/// <summary>
	/// One cell is 2 world units wide, and RailsHeight is the y of every cell centre, so rails,
	/// buildings and depots all sit on one plane.
	/// </summary>
	public const float CellSize = 2f, RailsHeight = 10f;
	/// <summary>
	/// The grid is 30 x 20 cells, which is 60 x 40 world units.
	/// </summary>
	public const int Width = 30, Height = 20;

	/// <summary>The colours that each level's LevelSettings method prices, and its first train year.</summary>
	private static readonly Dictionary<string, (string colours, float year)> _levels = new Dictionary<string, (string, float)>
	{
		// A colour list holds at most eight names, one for each of the eight depot places, and
		// every name must be a member of Depot.DepotColor. A level that is not in this table makes
		// the lookup in Build throw KeyNotFoundException.
		["1_1"] = ("Red Yellow Navy", 1830), ["1_2"] = ("Teal Blue Red Yellow", 1830), ["1_3"] = ("Navy Orange Yellow Violet Red", 1825),
		["1_4"] = ("Teal Navy Yellow Orange Red Violet", 1837), ["1_5"] = ("Navy Teal Orange Violet Red Yellow", 1837),
		["1_6"] = ("Teal Orange Violet Yellow Navy Red", 1830), ["2_1"] = ("Teal Yellow Navy Red Grey", 1825),
		["2_2"] = ("Navy Yellow Red Orange Grey", 1837), ["2_3"] = ("Yellow Violet Navy Teal Red Orange", 1837),
		["2_4"] = ("Yellow Navy Orange Teal Grey Red", 1915), ["2_5"] = ("Violet Red Yellow Teal Navy Orange Grey", 1915),
		["2_6"] = ("Yellow Red Navy Orange Teal Violet Grey", 1855), ["3_1"] = ("Red Navy Violet Teal Yellow", 1890),
		["3_2"] = ("Red Yellow Blue Teal Violet", 1890), ["3_3"] = ("Yellow Red Orange Violet Teal Blue Grey", 1925),
		["3_4"] = ("Red Violet Orange Yellow Blue Grey Teal", 1925), ["3_5"] = ("Teal Blue Red Violet Navy Grey Orange Yellow", 1945),
		["3_6"] = ("Red Teal Violet Navy Yellow Blue Grey Orange", 1818), ["4_1"] = ("Yellow Navy Orange Teal Violet Red", 1885),
		["4_2"] = ("Red Violet Orange Yellow Navy Grey Teal", 1825), ["4_3"] = ("Red Teal Violet Navy Yellow Blue Grey Orange", 1945),
		["4_4"] = ("Red Teal Violet Navy Yellow Blue Grey Orange", 1945), ["4_5"] = ("Red Teal Violet Navy Yellow Blue Grey Orange", 1999),
		["4_6"] = ("Red Navy Yellow", 1900),
	};

	/// <summary>Depot places: cell and facade; the track leaves along the facade's direction.</summary>
	private static readonly (int x, int y, CellAligned.FacadeDirection dir)[] _depotPlaces =
	{
		(6, 4, CellAligned.FacadeDirection.North), (23, 15, CellAligned.FacadeDirection.South),
		(15, 4, CellAligned.FacadeDirection.North), (15, 15, CellAligned.FacadeDirection.South),
		(23, 4, CellAligned.FacadeDirection.North), (6, 15, CellAligned.FacadeDirection.South),
		(11, 4, CellAligned.FacadeDirection.North), (19, 15, CellAligned.FacadeDirection.South),
	};

	/// <summary>The objective kinds, three to a level, so that every kind is carried somewhere.</summary>
	private static readonly Type[] _objectives =
	{
		typeof(NoCrashes), typeof(CollectMoney), typeof(RailsPainted), typeof(AdvancedTrains), typeof(NoWrongCities),
		typeof(SpendMoney), typeof(NoPause), typeof(DestroyObjects), typeof(NoTrainControl), typeof(DoNotDestroyObjects),
		typeof(NoRailsRemoving), typeof(Crashes), typeof(WrongCities),
	};

	/// <summary>
	/// Targets for the objective kinds that have an amount; any other kind with an amount field
	/// gets 1.
	/// </summary>
	private static readonly Dictionary<Type, int> _amounts = new Dictionary<Type, int>
	{
		[typeof(CollectMoney)] = 20000, [typeof(RailsPainted)] = 20, [typeof(AdvancedTrains)] = 2, [typeof(SpendMoney)] = 5000,
	};

	/// <summary>
	/// Example: CellCentre(6, 4) gives (12, 10, 8), and cell (0, 0) is centred on the world origin
	/// at rails height.
	/// </summary>
	public static Vector3 CellCentre(int x, int y) { return new Vector3(x * CellSize, RailsHeight, y * CellSize); }

	public static void Build(int season, int level)
	{
		var (colours, year) = _levels[season + "_" + level];

		var terrain = Obj<Terrain>("Terrain");
		// The terrain covers 60 x 40 units, the whole grid, and is 20 units tall.
		terrain.terrainData.size = new Vector3(Width * CellSize, 20, Height * CellSize);
		// The ground sits half a unit under the rails, at 9.5.
		terrain.height = RailsHeight - 0.5f;

		var limiter = Obj<CameraLimiter>("CameraLimiter");
		// The midpoint between the centres of the first and last cells: (29, 10, 19) for 30 x 20
		// cells.
		limiter.transform.position = new Vector3((Width - 1) * CellSize * 0.5f, RailsHeight, (Height - 1) * CellSize * 0.5f);
		// Scale (56, 1, 36), which is one cell narrower on each side than the 60 x 40 map.
		limiter.transform.localScale = new Vector3((Width - 2) * CellSize, 1, (Height - 2) * CellSize);

		var camera = Obj<Camera>("Main Camera");
		camera.tag = "MainCamera";
		// The camera sits 40 above and 30 south of the map centre and is pitched 55 degrees down,
		// facing north.
		camera.transform.position = limiter.transform.position + new Vector3(0, 40, -30);
		camera.transform.rotation = Quaternion.Euler(55, 0, 0);

		var game = Obj<Game>("Game");
		game.gameObject.AddComponent<DefeatLimiterZeroBalance>();
		game.config.startYear = year;
		game.config.startMoney = 30000;
		game.config.music = new List<AudioClip> { new AudioClip { name = "music" } };
		// A straight line from 30 at key 0 to 20 at key 300, so key 150 gives 25.
		game.config.departureInterval = AnimationCurve.Linear(0, 30, 300, 20);
		game.config.penaltyDepot = 0.01f;
		game.config.penaltyMoving = 0.005f;

		ScreenUi();
		Resources();
		// No field of CommonAudio is set by hand, so every serialized reference on it gets a blank
		// object.
		Fill(Obj<CommonAudio>("CommonAudio"));

		var cityManager = Obj<CityManager>("CityManager");
		// The four house prefabs cover overlapping year ranges and get rising penalties, from 100
		// up to 2000.
		cityManager.cityObjects = new List<CityObject>
		{
			Prefab(() => House("House", 1700, 1900, 100)), Prefab(() => House("Cottage", 1700, 3000, 300)),
			Prefab(() => House("Shop", 1850, 3000, 800)), Prefab(() => House("Tower", 1900, 3000, 2000)),
		};
		// Features.Place finds this object with GameObject.Find by this exact name, so the name
		// must stay as it is and the object must be made before Place runs.
		Obj<DelayedCityObjectSheduler>("DelayedObjectSheduler");

		// Colours take the depot places in order: the first colour gets (6, 4) facing north, the
		// second (23, 15) facing south, and so on.
		var places = 0;
		foreach (var colour in colours.Split(' '))
			Depot((Depot.DepotColor)Enum.Parse(typeof(Depot.DepotColor), colour), _depotPlaces[places++]);
		foreach (var (x, y) in new[] { (10, 9), (12, 11), (20, 8), (3, 10), (26, 12) })
			House("Building", 1700, 3000, 500).transform.position = CellCentre(x, y);

		var objectives = Obj("Objectives");
		// Six levels to a season, three objectives to a level. For example, season 2 level 3 gives
		// ((1 * 6) + 2) * 3 = 24, so the kinds are 24 % 13 = 11 (Crashes), 12 (WrongCities) and 0
		// (NoCrashes).
		var first = ((season - 1) * 6 + level - 1) * 3;
		for (var i = 0; i < 3; i++)
		{
			// The cast requires every listed objective type to derive from LevelBonus.
			var bonus = (LevelBonus)objectives.AddComponent(_objectives[(first + i) % _objectives.Length]);
			// GetField by name finds only public fields. Kinds without an amount field are passed
			// over by ?., and those with one get their table amount or 1.
			bonus.GetType().GetField("amount")?.SetValue(bonus, _amounts.TryGetValue(bonus.GetType(), out var amount) ? amount : 1);
			bonus.GetType().GetField("moneyAmount")?.SetValue(bonus, 2000);
		}
		// Features runs first. It reads the depots with FindObjectsOfType and indexes them, and it
		// reads the sheduler made above.
		Features.Place(season, level);
		SpecialLevels.Place(season, level);
	}

	/// <summary>
	/// A cell-aligned city building that exists from year from to year to and costs penalty to
	/// delete. Its bounds are centred 1 unit up, so the 2-unit-tall box stands on the object's
	/// origin.
	/// </summary>
	public static CityObject House(string name, int from, int to, int penalty)
	{
		var go = Obj(name);
		go.AddComponent<CellAligned>();
		var city = go.AddComponent<CityObject>();
		city.startYear = from;
		city.endYear = to;
		go.AddComponent<Deletable>().penalty = penalty;
		go.AddComponent<MeshRenderer>().localBounds = new Bounds(new Vector3(0, 1, 0), new Vector3(1.6f, 2, 1.6f));
		return city;
	}

	private static void Depot(Depot.DepotColor colour, (int x, int y, CellAligned.FacadeDirection dir) place)
	{
		// No CellAligned or Depot is added here. The two GetComponent calls below find them only
		// if adding Departator brings them along, and they return null otherwise.
		var go = Obj("Depot" + colour);
		go.AddComponent<Departator>();
		var aligned = go.GetComponent<CellAligned>();
		// A depot covers two cells along its facade direction.
		aligned.height = 2;
		aligned.direction = place.dir;
		aligned.slightlyRotated = false;
		go.GetComponent<Depot>().color = colour;
		// Placing snaps a two-cell depot onto a cell border: a small correction toward the facade keeps
		// it just off, so that its track cells have no tie.
		aligned.positionCorrection = new Vector3(0, 0, place.dir == CellAligned.FacadeDirection.North ? 0.1f : -0.1f);
		go.transform.position = CellCentre(place.x, place.y);
	}

	/// <summary>The train, wagon, rail, effect and material prefabs, in the order the code indexes them.</summary>
	private static void Resources()
	{
		var refs = Obj<ResourceRefs>("ResourceRefs");
		// Eight train prefabs, each 2 units long.
		refs.trains = Enumerable.Range(0, 8).Select(i => Prefab(() => Vehicle<Train>("Train" + i, 2f))).ToArray();
		// Drops the first value that GetValues yields and makes one wagon prefab, 1.6 units long,
		// for each remaining VagonType.
		refs.vagons = Enum.GetValues(typeof(VagonType)).Cast<VagonType>().Skip(1).Select(t => Prefab(() => Vehicle<Vagon>("Vagon" + t, 1.6f))).ToArray();
		// The three placed rail sets build over time; the arrow and static sets below have no
		// builder.
		refs.rails = Prefab(() => Rails("Rail", true));
		refs.railsBluePrint = Prefab(() => Rails("RailBlueprint", true));
		refs.railsRedPrint = Prefab(() => Rails("RailRedprint", true));
		refs.arrows = Prefab(() => Rails("Arrow", false));
		refs.usedArrows = Prefab(() => Rails("UsedArrow", false));
		refs.staticRails = Prefab(() => Rails("StaticRail", false));
		refs.explosion = Prefab(() => Obj("Explosion"));
		refs.bulldoser = Prefab(() => Clips(Obj("Bulldozer"), ("Destroy", 1f)).gameObject);
		// Three crane clips, of 1, 1.5 and 2 seconds. None is named Loop, so each plays once.
		refs.crane = Prefab(() => Clips(Obj("Crane"), ("Small", 1f), ("Medium", 1.5f), ("Large", 2f)).gameObject);
		refs.crater = Prefab(() => Obj("Crater"));
		refs.tintMaterial = new Material { name = "Tint" };
		refs.gridMaterial = new Material { name = "Grid" };
	}

	private static T Vehicle<T>(string name, float length) where T : Vagon
	{
		var go = Obj(name);
		var vehicle = go.AddComponent<T>();
		vehicle.length = length;
		go.AddComponent<AudioSource>();
		// The collider is 90% of the vehicle's length, so a 2-unit train gets 1.8.
		go.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, length * 0.9f);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<Rigidbody>();
		if (vehicle is Train train)
		{
			train.maxSpeed = 2f;
			train.acceleration = 1f;
			train.breakes = 2f;
			// Fill runs after the fields are set, so only references still empty get blanks.
			Fill(train);
		}
		return vehicle;
	}

	/// <summary>Twelve prefabs, one for each rail mask; rails are built over time by RailBuilder.</summary>
	private static GameObject[] Rails(string name, bool builder)
	{
		return Enumerable.Range(0, 12).Select(i =>
		{
			var go = Obj(name + i);
			if (builder)
			{
				go.AddComponent<RailBuilder>();
				// Both clips last 0.5 s and, not being named Loop, play once.
				Clips(Obj("Model", go.transform), ("Prepare", 0.5f), ("Build", 0.5f));
			}
			go.AddComponent<MeshRenderer>();
			return go;
		}).ToArray();
	}

	/// <summary>The screen UI: layers, toolbar, cancel button, fader, the map's pointer events, dialogs and labels.</summary>
	private static void ScreenUi()
	{
		var root = Ui<UIRoot>("UI Root", null);
		var rt = root.GetComponent<RectTransform>();
		// Sized to the screen and centred at half its size, so the root's lower left corner lies
		// at the origin.
		rt.sizeDelta = new Vector2(Screen.width, Screen.height);
		rt.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		root.gameObject.AddComponent<CanvasScaler>();

		// Pointer down and up over the map are sent to the root's handlers by method name.
		var map = Ui<EventTrigger>("Map", root.transform);
		map.triggers.Add(Entry(EventTriggerType.PointerDown, root, "OnPointerDown"));
		map.triggers.Add(Entry(EventTriggerType.PointerUp, root, "OnPointerUp"));

		// Children are made in drawing order. Later siblings draw over earlier ones in Unity UI,
		// so dialogs cover the toolbar, tooltips cover dialogs, and the fader and black bars cover
		// all the rest.
		root.iconsLayer = Ui("Icons", root.transform).GetComponent<RectTransform>();
		root.infoLayer = Ui("Info", root.transform).GetComponent<RectTransform>();
		root.textsLayer = Ui("Texts", root.transform).GetComponent<RectTransform>();
		root.toolbar = Toolbar(root.transform);
		var cancel = Ui<CancelPaintingUI>("CancelPainting", root.transform);
		cancel.cancelButton = Button("CancelButton", cancel.transform, cancel, "OnCancellButtonClick");
		root.cancelPaintingUI = cancel;
		root.dialogsLayer = Ui("Dialogs", root.transform).GetComponent<RectTransform>();
		root.tooltipsLayer = Ui("Tooltips", root.transform).GetComponent<RectTransform>();
		root.fader = Ui<Image>("Fader", root.transform);
		root.blackBars = new[] { Ui("BlackBarLeft", root.transform).GetComponent<RectTransform>(), Ui("BlackBarRight", root.transform).GetComponent<RectTransform>() };

		root.objectivesDialogPrefab = Prefab(() => ObjectivesDialog());
		root.victoryDialogPrefab = Prefab(() => VictoryDialog());
		root.defeatDialogPrefab = Prefab(() => DefeatDialog());
		root.menuDialogPrefab = Prefab(() => MenuDialog());
		// The method group serves directly as the Func that Prefab calls.
		root.optionsDialogPrefab = Prefab(OptionsScene.Dialog);
		root.trainUiPrefab = Prefab(() => TrainUi());
		root.cityUiPrefab = Prefab(() => CityUi());
		root.paintingPricePrefab = Prefab(() => { var p = Ui<PaintingPrice>("PaintingPrice", null); Fill(p); return p; });
		root.penaltyLabelPrefab = Prefab(() => { var l = Ui("PenaltyLabel", null); Ui<Image>("Background", l.transform); Text("Text", l.transform); return l; });
		root.moneyChangeLabelPrefab = Prefab(() => Text("MoneyChange", null).gameObject);
		root.tooltipPrefab = Prefab(() => { var t = Ui<TooltipPrototype>("Tooltip", null); Fill(t); return t; });
		root.bridgeUiPrefab = Prefab(() => { var ui = Ui<BridgeUI>("BridgeIcon", null); Button("BridgeButton", ui.transform, ui, "IconClicked"); Button("TunnelButton", ui.transform, ui, "IconClicked"); return ui; });
		// Thirty sprites, named Progress0 to Progress29.
		root.progressSprites = Sprites("Progress", 30);
		// Filling last leaves every field set above untouched.
		Fill(root);
	}

	private static ToolBar Toolbar(Transform parent)
	{
		// Along the top of the screen: tooltips hang below it, and the receipt drops from it.
		var bar = Ui<ToolBar>("Toolbar", parent, 0, 500);
		var t = bar.transform;
		// The panels start 700 units left and right of the toolbar's centre.
		bar.leftPanel = Ui("LeftPanel", t, -700).GetComponent<RectTransform>();
		bar.rightPanel = Ui("RightPanel", t, 700).GetComponent<RectTransform>();
		// Each panel is as wide as the screen, so that Hide, which slides it by its width, takes it off the screen.
		bar.leftPanel.sizeDelta = bar.rightPanel.sizeDelta = new Vector2(Screen.width, 100);
		var left = bar.leftPanel.transform;
		var right = bar.rightPanel.transform;
		// The mode buttons sit 100 units apart, from -860 to -560.
		bar.controlButton = new List<Button> { Button("ControlButton", left, bar, "ControlButtonClick", -860) };
		bar.buildButton = new List<Button> { Button("BuildButton", left, bar, "BuildButtonClick", -760) };
		bar.destroyButton = new List<Button> { Button("DestroyButton", left, bar, "DestroyButtonClick", -660) };
		bar.addTratinButton = new List<Button> { Button("AddTrainButton", left, bar, "AddTrainButtonClick", -560) };
		bar.trainPriceLabel = new List<Text> { Text("TrainPrice", left) };
		foreach (var (button, key) in new[] { ("ControlButton", Settings.KeyBinding.ControlMode), ("BuildButton", Settings.KeyBinding.BuildMode),
			("DestroyButton", Settings.KeyBinding.DemolitionMode), ("AddTrainButton", Settings.KeyBinding.AddTrain) })
		{
			// Find looks up the buttons by the names given above, so a renamed button makes Find
			// return null here.
			left.Find(button).gameObject.AddComponent<Tooltip>().text = button;
			left.Find(button).gameObject.AddComponent<Hotkey>().keyBind = new[] { key };
		}
		bar.moneyPanel = Ui("MoneyPanel", right).GetComponent<RectTransform>();
		bar.moneyLabel = new List<Text> { Text("Money", bar.moneyPanel) };
		bar.moneyHightlightImage = Ui<Image>("MoneyHighlight", bar.moneyPanel);
		bar.recipePanel = Ui("RecipePanel", right).GetComponent<RectTransform>();
		bar.recipeLabel = Text("Tax", bar.recipePanel);
		bar.reciepAnimator = bar.gameObject.AddComponent<Animator>();
		// Maps the TaxAnimation state to its 0.5 length and the name of the handler that goes with
		// it.
		bar.reciepAnimator.states["TaxAnimation"] = (0.5f, "OnTaxAnimationEnded");
		Button("MenuButton", right, bar, "MenuButtonClick");
		bar.pauseButton = Button("PauseButton", right, bar, "PauseButtonClick");
		bar.resumeButton = Button("ResumeButton", right, bar, "ResumeButtonClick");
		// Whole numbers from 0 to 2 give the slider three positions.
		bar.speedSlider = Slider("SpeedSlider", right, bar, "SpeedSliderValueChanged", 0, 2, true);
		// With clickOnly set, the speed toggles call their handlers on a pointer click, not on a
		// value change.
		bar.speedX1 = Toggle("SpeedX1", right, bar, "SpeedX1ButtonClick", true);
		bar.speedX2 = Toggle("SpeedX2", right, bar, "SpeedX2ButtonClick", true);
		bar.speedX4 = Toggle("SpeedX4", right, bar, "SpeedX4ButtonClick", true);
		bar.timeSlider = Slider("TimeSlider", right, bar, "TimeSliderValueChanged");
		bar.timeLabel = new List<Text> { Text("Year", right) };
		// The objectives stand by the screen's right edge; their notices slide out over it.
		bar.bonusPanel = Ui("BonusPanel", t, Screen.width / 2f - 50, -440).GetComponent<RectTransform>();
		bar.bonusInfos = Enumerable.Range(1, 3).Select(i =>
		{
			// The three objectives stack downward, at -60, -120 and -180.
			var info = Ui<SideScreenBonusInfo>("Objective" + i, bar.bonusPanel, 0, -60 * i);
			info.notifierBackground = Ui<Image>("notifierBackground", info.transform);
			info.notifierText = Text("notifierText", info.notifierBackground.transform);
			var pointer = info.gameObject.AddComponent<EventTrigger>();
			pointer.triggers.Add(Entry(EventTriggerType.PointerEnter, info, "OnPointerEnter"));
			pointer.triggers.Add(Entry(EventTriggerType.PointerExit, info, "OnPointerExit"));
			// The notifier fields are set before Fill, so it keeps them.
			Fill(info);
			return info;
		}).ToList();
		Fill(bar);
		return bar;
	}

	/// <summary>A dialog prefab: the shader that dims the screen, and the window.</summary>
	private static T Dialog<T>(out RectTransform window) where T : Component
	{
		var dialog = Ui<T>(typeof(T).Name, null);
		Ui<Image>("Shader", dialog.transform);
		window = Ui("Window", dialog.transform).GetComponent<RectTransform>();
		return dialog;
	}

	/// <summary>
	/// Titles sit at y 300, above the level name at 250.
	/// </summary>
	private static List<Text> Title(Transform window) { return new List<Text> { Text("Title", window, 0, 300) }; }

	/// <summary>
	/// Objective lines step down by 50: 150, 100 and 50 for objectives 1 to 3.
	/// </summary>
	private static List<Text> Objective(Transform window, int i) { return new List<Text> { Text("Objective" + i, window, 0, 200 - 50 * i) }; }

	private static ObjectivesDialog ObjectivesDialog()
	{
		var dialog = Dialog<ObjectivesDialog>(out var w);
		dialog.rootTransform = w;
		dialog.title = Title(w);
		dialog.levelName = Text("LevelName", w, 0, 250);
		dialog.text1 = Objective(w, 1);
		dialog.text2 = Objective(w, 2);
		dialog.text3 = Objective(w, 3);
		dialog.beginButtonText = new List<Text> { Text("Text", Button("BeginButton", w, dialog, "BeginButtonClick", 0, -200).transform) };
		Fill(dialog);
		return dialog;
	}

	private static VictoryDialog VictoryDialog()
	{
		var dialog = Dialog<VictoryDialog>(out var w);
		dialog.rootTransform = w;
		dialog.title = Title(w);
		dialog.text1 = Objective(w, 1);
		dialog.text2 = Objective(w, 2);
		dialog.text3 = Objective(w, 3);
		dialog.continueButton = Button("ContinueButton", w, dialog, "ContinueButtonClick", -200, -200);
		Button("RestartButton", w, dialog, "RestartButtonClick", 0, -200);
		dialog.finishButtonText = new List<Text> { Text("Text", Button("FinishButton", w, dialog, "FinishButtonClick", 200, -200).transform) };
		Fill(dialog);
		return dialog;
	}

	private static DefeatDialog DefeatDialog()
	{
		var dialog = Dialog<DefeatDialog>(out var w);
		dialog.rootTransform = w;
		dialog.title = Title(w);
		dialog.message = new List<Text> { Text("Message", w, 0, 150) };
		dialog.finishButtonText = new List<Text> { Text("Text", Button("RestartButton", w, dialog, "RestartButtonClick", -100, -200).transform) };
		Button("ExitButton", w, dialog, "ExitButtonClick", 100, -200);
		Fill(dialog);
		return dialog;
	}

	private static MenuDialog MenuDialog()
	{
		var dialog = Dialog<MenuDialog>(out var w);
		// Finds by name the shader image that Dialog<T> made.
		dialog.shader = dialog.transform.Find("Shader").GetComponent<Image>();
		dialog.rootTransform = w;
		Label("Continue", Button("ContinueButton", w, dialog, "OnCloseButtonClick", 0, 100).transform, 0, 0);
		Label("Restart", Button("RestartButton", w, dialog, "OnRestartButtonClick", 0, 50).transform, 0, 0);
		Label("Settings", Button("SettingsButton", w, dialog, "OnSettingsButtonClick", 0, 0).transform, 0, 0);
		Label("Quit", Button("QuitButton", w, dialog, "OnQuitButtonClick", 0, -50).transform, 0, 0);
		return dialog;
	}

	private static TrainUI TrainUi()
	{
		var ui = Ui<TrainUI>("TrainIcon", null);
		ui.pauseButton = Button("StopTrainButton", ui.transform, ui, "PauseClick");
		ui.resumeButton = Button("ResumeTrainButton", ui.transform, ui, "ResumeClick");
		ui.reverseButton = Button("ReverseTrainButton", ui.transform, ui, "ReverseClick");
		// The sprite lists are set before Fill. Fill passes over art lists that already hold
		// items, and it would otherwise give each list eight blank sprites.
		ColourSprites(ui);
		Fill(ui);
		return ui;
	}

	private static CityUI CityUi()
	{
		var ui = Ui<CityUI>("CityIcon", null);
		ui.cityButton = Button("CityButton", ui.transform, ui, "IconClicked");
		ui.notifier = Ui("Notifier", ui.transform);
		Ui<Image>("Background", ui.notifier.transform);
		ui.notifierTarget = Button("NotifierTarget", ui.notifier.transform, ui, "IconClicked");
		ui.notifierReward = Text("Reward", ui.notifier.transform);
		ui.countdown = Ui("Countdown", ui.transform);
		ui.countdownTarget = Ui<Image>("CountdownTarget", ui.countdown.transform);
		ui.countdownCounter = Ui<Image>("CountdownCounter", ui.countdown.transform);
		var counter = ui.countdownCounter.gameObject.AddComponent<AnimatedImage>();
		// Five seconds at the 12 frames a second that CityUI plays it at.
		counter.frames = Sprites("Count", 60).ToList();
		// The counter plays at 12 frames a second.
		counter.framesPerSecond = 12;
		ColourSprites(ui);
		Fill(ui);
		return ui;
	}

	/// <summary>
	/// Blank sprites named after the depot colour they stand for in each of the icon's sprite lists:
	/// one a colour in colour order, or in a colour's own list (buttonSpritesRed ...) six of that colour.
	/// </summary>
	private static void ColourSprites(Component icon)
	{
		// GetFields without flags returns only public fields, so non-public sprite lists are left
		// to Fill.
		foreach (var f in icon.GetType().GetFields().Where(f => f.FieldType == typeof(List<Sprite>)))
		{
			// For example, buttonSpritesRed yields "Red", and that list gets six sprites named
			// Red.
			var own = f.Name.StartsWith("buttonSprites") ? f.Name.Substring("buttonSprites".Length) : null;
			// Any other list gets one sprite for each DepotColor name, in the enum's value order.
			var names = own != null ? Enumerable.Repeat(own, 6) : Enum.GetNames(typeof(Depot.DepotColor));
			f.SetValue(icon, names.Select(n => new Sprite { name = n }).ToList());
		}
	}
}
