using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Typed input, one command a line, as a player's hands and eyes: it sets the stand-in's input
/// state, sends the UI and mouse events the engine would send, and runs frames.
/// </summary>
public class Player
{
	private readonly TextWriter _out, _err;

	public Player(TextWriter output, TextWriter error)
	{
		_out = output;
		_err = error;
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
	}

	public void Frames(int count)
	{
		for (var i = 0; i < count && !Application.quitRequested; i++)
			EngineLoop.Frame();
	}

	public void Run(string line)
	{
		var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts[0].StartsWith("#"))
			return;
		try
		{
			if (!Execute(parts[0], parts.Skip(1).ToArray()))
				_err.WriteLine("unknown command or name: " + line);
		}
		catch (FormatException)
		{
			_err.WriteLine("bad argument: " + line);
		}
	}

	private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	private bool Execute(string command, string[] args)
	{
		switch (command)
		{
			case "wait":
				Frames(Mathf.RoundToInt(Number(args[0]) / Time.deltaTime));
				return true;
			case "key":
			case "hold":
			case "release":
				if (!Enum.TryParse(args[0], out KeyCode key))
					return false;
				if (command != "release")
					Input.Press(key);
				if (command != "hold")
				{
					if (command == "key")
						Frames(1);
					Input.Release(key);
				}
				Frames(1);
				return true;
			case "mouse":
				Input.mousePosition = new Vector3(Number(args[0]), Number(args[1]), 0);
				Point();
				Frames(1);
				return true;
			case "cell":
				var cell = The.Game != null ? The.Game.World.GetCell((int)Number(args[0]), (int)Number(args[1])) : null;
				if (cell == null || Camera.main == null)
					return false;
				// Aimed again after the frame, since the camera may have moved in it.
				for (var i = 0; i < 2; i++)
				{
					var screen = Camera.main.WorldToScreenPoint(cell.Bounds.center);
					Input.mousePosition = new Vector3(screen.x, screen.y, 0);
					if (i == 0)
						Frames(1);
				}
				return true;
			case "press":
			case "lift":
				var button = KeyCode.Mouse0 + (args.Length > 0 ? (int)Number(args[0]) : 0);
				if (command == "press")
					Input.Press(button);
				foreach (var trigger in Scene<EventTrigger>().Where(t => t.name == "Map"))
					trigger.Raise(command == "press" ? EventTriggerType.PointerDown : EventTriggerType.PointerUp);
				if (command == "lift")
					Input.Release(button);
				Frames(1);
				return true;
			case "scroll":
				Input.Scroll(Number(args[0]));
				Frames(1);
				return true;
			case "click":
				var nth = args.Length > 1 && int.TryParse(args[args.Length - 1], out var n) ? n : 0;
				return Click(string.Join(" ", nth > 0 ? args.Take(args.Length - 1) : args), nth);
			case "slider":
				var slider = Find(string.Join(" ", args.Take(args.Length - 1)))?.GetComponent<Slider>();
				if (slider == null)
					return false;
				slider.value = Number(args[args.Length - 1]);
				Frames(1);
				return true;
			case "show":
				Show();
				return true;
		}
		return false;
	}

	private static T[] Scene<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }

	private EventTrigger _pointed;

	/// <summary>The pointer leaves the UI object it was over and enters the topmost (last made) one whose rect holds it.</summary>
	private void Point()
	{
		var corners = new Vector3[4];
		var under = EngineLoop.Objects.Select(o => o.GetComponent<EventTrigger>()).LastOrDefault(t =>
		{
			if (t == null || !t.enabled || !(t.transform is RectTransform rt))
				return false;
			rt.GetWorldCorners(corners);
			return Input.mousePosition.x >= corners[0].x && Input.mousePosition.x <= corners[2].x && Input.mousePosition.y >= corners[0].y && Input.mousePosition.y <= corners[2].y;
		});
		if (under == _pointed)
			return;
		if (_pointed)
			_pointed.Raise(EventTriggerType.PointerExit);
		_pointed = under;
		under?.Raise(EventTriggerType.PointerEnter);
	}

	/// <summary>The nth active object of that name in the order made, or with no n the last one (a dialog over the screen).</summary>
	private static GameObject Find(string name, int nth = 0)
	{
		var all = EngineLoop.Objects.Where(o => o.name == name).ToList();
		return nth > 0 ? all.ElementAtOrDefault(nth - 1) : all.LastOrDefault();
	}

	private bool Click(string name, int nth)
	{
		var go = Find(name, nth);
		if (go == null)
			return false;
		var button = go.GetComponent<Button>();
		var toggle = go.GetComponent<Toggle>();
		var trigger = go.GetComponent<EventTrigger>();
		if (button != null)
		{
			if (!button.interactable)
				_err.WriteLine(name + " is disabled");
			else
				button.onClick.Invoke();
		}
		else if (toggle != null || trigger != null)
		{
			if (toggle != null)
				toggle.isOn = !toggle.isOn;
			trigger?.Raise(EventTriggerType.PointerClick);
		}
		else
		{
			foreach (var message in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton", "OnMouseExit" })
				go.SendMessage(message);
		}
		Frames(1);
		return true;
	}

	/// <summary>
	/// What lies on the screen, top to bottom: every active text (not fully transparent), and each
	/// depot's and train's icon with the colour that its sprite stands for and its depot's or train's cell.
	/// </summary>
	private void Show()
	{
		var lines = Scene<Text>().Where(t => t.enabled && t.color.a > 0 && !string.IsNullOrEmpty(t.text))
			.Select(t => (t.transform, text: t.text.Replace("\n", " / ")))
			.Concat(Scene<CityUI>().Select(c => (c.transform, text: Icon(c.cityButton, c.Departator))))
			.Concat(Scene<TrainUI>().Select(t => (t.transform, text: Icon(t.pauseButton, t.Train))))
			.Where(l => OnScreen(l.transform))
			.OrderByDescending(l => Mathf.Round(l.transform.position.y)).ThenBy(l => l.transform.position.x);
		foreach (var (transform, text) in lines)
			_out.WriteLine(transform.name + ": " + text);
	}

	private static string Icon(Button button, Component of)
	{
		var cell = The.Game.World.GetCellAtPoint(of.transform.position);
		return button.image.sprite.name + " at " + cell.X + "," + cell.Y;
	}

	/// <summary>Whether it lies on the screen: the screen UI by its pixel position, texts on 3D objects (the menu's marks) as the camera sees them.</summary>
	private static bool OnScreen(Transform t)
	{
		var p = t.root is RectTransform ? t.position : Camera.main.WorldToScreenPoint(t.position);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}
}
