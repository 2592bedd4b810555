using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The menu scene as its file would hold it: the book of seasons with its named clips, its pages'
/// mark, stamp and page-item placeholders, the mark and stamp prefabs, the light and the table,
/// and the UI Root with the mode switch, the options and quit buttons, the promo banner and the
/// fader. Only the base game's four seasons have level marks; the fifth page shows the banner.
/// </summary>
public static class MenuScene
{
	private const int Seasons = 4, Levels = 6, Pages = 5, MarksOnPage = 12;

	/// <summary>The stamp materials, in the order of MenuController's stamp names.</summary>
	private static readonly string[] _stamps =
	{
		"AdvancedTrains", "CollectMoney", "DestroyObjects", "DoNotDestroyObjects", "ExtraTime", "NoCrashes", "NoRailsRemoving",
		"NoTrainControl", "NoWrongCities", "RailsPainted", "SpendMoney", "Crashes", "NoPause", "WrongCities",
	};

	public static void Build()
	{
		var camera = Obj<Camera>("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -3);
		var light = Obj<Light>("Directional Light");
		var table = Obj<SpriteRenderer>("TableOn");

		var book = Obj("Book");
		book.AddComponent<AudioSource>();
		Clips(book, BookClips().ToArray());
		var controller = book.AddComponent<MenuController>();
		controller.mainLight = light;
		controller.tableOn = table;
		controller.lightAnimation = AnimationCurve.Linear(0, 0, 1.5f, 1);
		controller.music = new AudioClip { name = "MenuMusic" };
		controller.audioSource = Obj<AudioSource>("Sounds", book.transform);
		controller.bookMove = new AudioClip { name = "BookMove" };
		controller.bookPut = new AudioClip { name = "BookPut" };
		controller.tumbler = new AudioClip { name = "Tumbler" };
		controller.coverMeshes = new[] { Obj<MeshRenderer>("Cover", book.transform) };
		controller.pageMeshes = new[] { Obj<MeshRenderer>("Pages", book.transform) };
		controller.classicCoverMaterial = new Material { name = "ClassicCover" };
		controller.classicPageMaterial = new Material { name = "ClassicPage" };
		controller.sandboxCoverMaterial = new Material { name = "SandboxCover" };
		controller.sandboxPageMaterial = new Material { name = "SandboxPage" };
		controller.optionsDialogPrefab = Prefab(OptionsScene.Dialog);

		controller.stampPrefab = Prefab(() => Obj<MeshRenderer>("Stamp").gameObject);
		controller.stampScorePrefab = Prefab(() =>
		{
			var stamp = Obj<MeshRenderer>("ScoreStamp");
			Text("Score", stamp.transform);
			return stamp.gameObject;
		});
		controller.stampelPrefab = Prefab(() => Obj<AudioSource>("Stampel").gameObject);
		controller.stampMaterialPrefabs = _stamps.Select(s => new Material { name = s }).ToArray();

		var hover = Prefab(() => Obj<MeshRenderer>("Hover").gameObject);
		controller.marksS1 = Marks(1, true, hover);
		controller.marksS1Disabled = Marks(1, false, hover);
		controller.marksS2 = Marks(2, true, hover);
		controller.marksS2Disabled = Marks(2, false, hover);
		controller.marksS3 = Marks(3, true, hover);
		controller.marksS3Disabled = Marks(3, false, hover);
		controller.marksS4 = Marks(4, true, hover);
		controller.marksS4Disabled = Marks(4, false, hover);

		// Mark placeholders, twelve to a page, each with three stamp slots; the base game fills six a page.
		for (var s = 0; s < Seasons; s++)
			for (var m = 0; m < Levels; m++)
			{
				var index = s * MarksOnPage + m;
				var mark = Obj(string.Format("Marka{0:D3}", index + 1), book.transform, new Vector3((m % 3 - 1) * 0.3f, 0.2f - m / 3 * 0.4f, 0));
				for (var i = 0; i < 3; i++)
					Obj(string.Format("Stample{0:D3}", index * 3 + i + 1), mark.transform).transform.localPosition = new Vector3((i - 1) * 0.08f, -0.12f, 0);
			}

		// Page items: the arrows to the next and previous page, and the bookmarks whose first child
		// is the page's title. The first page has no previous arrow and the last no next one.
		var hoverMaterial = new Material { name = "ArrowHover" };
		for (var p = 1; p <= Pages; p++)
		{
			if (p < Pages)
				PageItem("Next00" + p, book.transform, controller, MenuLevelItem.ActionType.NextPage, null, hoverMaterial);
			else
				Obj("Next00" + p, book.transform);
			if (p > 1)
				PageItem("Prev00" + p, book.transform, controller, MenuLevelItem.ActionType.PrevPage, null, hoverMaterial);
			else
				Obj("Prev00" + p, book.transform);
			var bookmark = PageItem("Title00" + p, book.transform, controller, MenuLevelItem.ActionType.OpenPage, p.ToString(), hoverMaterial);
			Obj<MeshRenderer>("Caption", bookmark.transform);
		}

		ScreenUi(controller);
	}

	/// <summary>Open, Close, Wait and page-turn clips, their lengths the book's frame spans at 30 frames a second.</summary>
	private static IEnumerable<(string, float)> BookClips()
	{
		yield return ("Wait", 1 / 30f);
		for (var p = 0; p < Pages; p++)
		{
			yield return ("Open" + p, p + 1);
			yield return ("Close" + p, p + 1);
			if (p < Pages - 1)
			{
				yield return (p + "to" + (p + 1), 1);
				yield return ((p + 1) + "to" + p, 1);
			}
		}
	}

	/// <summary>A season's six mark prefabs: available ones open their level; locked ones are blank.</summary>
	private static GameObject[] Marks(int season, bool available, GameObject hover)
	{
		return Enumerable.Range(1, Levels).Select(level => Prefab(() =>
		{
			var name = "level_" + season + "_" + level;
			var mark = Obj("Mark" + season + "_" + level);
			mark.AddComponent<MeshRenderer>();
			mark.AddComponent<MeshCollider>();
			if (available)
			{
				var item = mark.AddComponent<MenuLevelItem>();
				item.action = MenuLevelItem.ActionType.OpenLevel;
				item.openLevelName = name;
				item.hover = hover;
				Text("Name", mark.transform).gameObject.AddComponent<Localize>().text = name;
			}
			return mark;
		})).ToArray();
	}

	private static GameObject PageItem(string name, Transform parent, MenuController controller, MenuLevelItem.ActionType action, string page, Material hoverMaterial)
	{
		var go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<MeshCollider>();
		var item = go.AddComponent<MenuLevelItem>();
		item.action = action;
		item.openLevelName = page;
		item.menuController = controller;
		item.nextButtonHoverMat = hoverMaterial;
		return go;
	}

	/// <summary>UI Root: the mode switch, the options and quit buttons, the promo banner, the fader.</summary>
	private static void ScreenUi(MenuController controller)
	{
		var ui = Ui<MenuUI>("UI Root", null);
		var rt = ui.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(Screen.width, Screen.height);
		rt.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		ui.gameObject.AddComponent<CanvasScaler>();
		ui.controller = controller;

		ui.modeImage = Button("ModeButton", ui.transform, ui, "OnModeChanged", 0, 480).image;
		ui.classicSprite = new Sprite { name = "Classic" };
		ui.sandboxSprite = new Sprite { name = "Sandbox" };
		ui.classicText = Label("Classic", ui.transform, -150, 480);
		ui.sandboxText = Label("Sandbox", ui.transform, 150, 480);
		Button("OptionsButton", ui.transform, controller, "MenuButtonClicked", 800, 480).gameObject.AddComponent<Tooltip>().text = "MenuButton";
		Button("QuitButton", ui.transform, controller, "Quit", 880, 480).gameObject.AddComponent<Tooltip>().text = "Quit";
		ui.versionLabel = Text("Version", ui.transform, 800, -500);
		controller.loadingText = Text("LoadingText", ui.transform, 0, -450);
		controller.loadingText.gameObject.AddComponent<Shadow>();

		var banner = Button("PromoBanner", ui.transform, ui, "OnPromoBannerClick", 0, -300);
		var promo = banner.gameObject.AddComponent<PromoAnimation>();
		Fill(promo);
		controller.bannerObject = banner.gameObject;

		ui.fader = Ui<Image>("Fader", ui.transform);
		ui.fader.color = Color.black;
		ui.faderText = Text("FaderText", ui.fader.transform);
		ui.faderText.gameObject.AddComponent<Localize>().text = "Loading";
		ui.tooltipPrototype = Prefab(() =>
		{
			var tooltip = Ui<TooltipPrototype>("Tooltip", null);
			tooltip.body = Ui<Image>("Body", tooltip.transform);
			tooltip.handle = Ui<Image>("Handle", tooltip.transform);
			tooltip.text = Text("Text", tooltip.transform);
			return tooltip;
		});
	}

	/// <summary>A mode label that shows its Locale entry, with the tooltip of that mode.</summary>
	private static Text Label(string key, Transform parent, float x, float y)
	{
		var text = Text(key + "Text", parent, x, y);
		text.gameObject.AddComponent<Localize>().text = key;
		text.gameObject.AddComponent<Tooltip>().text = key;
		return text;
	}
}
