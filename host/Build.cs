using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, made in code: objects, UI widgets wired to their handlers, blank art,
/// and a filler that gives every reference field still empty a blank object of its type, as
/// loading a scene would.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, Transform parent = null, Vector3? position = null)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		if (position.HasValue)
			go.transform.position = position.Value;
		return go;
	}

	public static T Obj<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static T Ui<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
	{
		return Ui(name, parent, x, y).AddComponent<T>();
	}

	public static Text Text(string name, Transform parent, float x = 0, float y = 0)
	{
		return Ui<Text>(name, parent, x, y);
	}

	/// <summary>A text that shows the Locale entry of this key, named after it unless named otherwise.</summary>
	public static Localize Label(string key, Transform parent, float x, float y, string name = null)
	{
		var label = Text(name ?? key, parent, x, y).gameObject.AddComponent<Localize>();
		label.text = key;
		return label;
	}

	/// <summary>A button with its image, its click wired to target's method by name.</summary>
	public static Button Button(string name, Transform parent, UnityEngine.Object target, string method, float x = 0, float y = 0)
	{
		var button = Ui<Button>(name, parent, x, y);
		button.targetGraphic = button.gameObject.AddComponent<Image>();
		if (target != null)
			button.onClick.AddPersistentListener(target, method);
		return button;
	}

	/// <summary>A toggle whose value change calls target's method, or with clickOnly, whose click does.</summary>
	public static Toggle Toggle(string name, Transform parent, UnityEngine.Object target, string method, bool clickOnly = false)
	{
		var toggle = Ui<Toggle>(name, parent);
		toggle.targetGraphic = toggle.gameObject.AddComponent<Image>();
		if (clickOnly)
			toggle.gameObject.AddComponent<EventTrigger>().triggers.Add(Entry(EventTriggerType.PointerClick, target, method));
		else if (target != null)
			toggle.onValueChanged.AddPersistentListener(target, method);
		return toggle;
	}

	public static EventTrigger.Entry Entry(EventTriggerType type, UnityEngine.Object target, string method)
	{
		var entry = new EventTrigger.Entry { eventID = type };
		entry.callback.AddPersistentListener(target, method);
		return entry;
	}

	public static Slider Slider(string name, Transform parent, UnityEngine.Object target, string method, float min = 0, float max = 1, bool whole = false)
	{
		var slider = Ui<Slider>(name, parent);
		slider.minValue = min;
		slider.maxValue = max;
		slider.wholeNumbers = whole;
		slider.handleRect = Ui("Handle", slider.transform).GetComponent<RectTransform>();
		if (target != null)
			slider.onValueChanged.AddPersistentListener(target, method);
		return slider;
	}

	public static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	/// <summary>A clip of this name and length on the object's Animation, which is added if missing.</summary>
	public static Animation Clips(GameObject go, params (string name, float length)[] clips)
	{
		var animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (var (name, length) in clips)
			animation.AddClip(new AnimationClip { length = length, wrapMode = name == "Loop" ? WrapMode.Loop : WrapMode.Once }, name);
		return animation;
	}

	/// <summary>A prefab: an object outside the scene, made by make, that Instantiate copies.</summary>
	public static T Prefab<T>(Func<T> make)
	{
		using (EngineLoop.Assets())
			return make();
	}

	private static readonly Type[] _uiTypes = { typeof(RectTransform), typeof(Graphic), typeof(Selectable), typeof(ScrollRect) };

	/// <summary>
	/// Gives each serialized reference field of c that is still null or empty a blank object:
	/// art as blank assets, scene objects as children named after the field, prefabs (fields named
	/// so) as objects outside the scene; lists get count elements, art lists eight.
	/// </summary>
	public static void Fill(Component c, int count = 1, int depth = 0)
	{
		for (var type = c.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
		{
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || f.IsInitOnly)
					continue;
				var value = f.GetValue(c);
				var prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
				var t = f.FieldType;
				var element = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
				if (element != null && typeof(UnityEngine.Object).IsAssignableFrom(element))
				{
					if (value != null && ((IList)value).Count > 0)
						continue;
					var n = typeof(Component).IsAssignableFrom(element) || element == typeof(GameObject) ? count : 8;
					var items = Enumerable.Range(0, n).Select(i => Make(element, f.Name + i, c.transform, prefab, depth)).ToArray();
					if (t.IsArray)
					{
						var array = Array.CreateInstance(element, n);
						Array.Copy(items, array, n);
						f.SetValue(c, array);
					}
					else
					{
						var list = (IList)Activator.CreateInstance(t);
						foreach (var item in items)
							list.Add(item);
						f.SetValue(c, list);
					}
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !(value is UnityEngine.Object o && o))
					f.SetValue(c, Make(t, f.Name, c.transform, prefab, depth));
			}
		}
	}

	private static UnityEngine.Object Make(Type t, string name, Transform parent, bool prefab, int depth)
	{
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
		using (prefab ? EngineLoop.Assets() : null)
		{
			var ui = _uiTypes.Any(u => u.IsAssignableFrom(t)) || parent is RectTransform;
			var go = ui ? Ui(name, prefab ? null : parent) : Obj(name, prefab ? null : parent);
			if (t == typeof(GameObject))
				return go;
			if (t == typeof(Transform) || t == typeof(RectTransform))
				return go.transform;
			var component = go.AddComponent(t);
			if (component is Selectable s)
				s.targetGraphic = go.AddComponent<Image>();
			if (component is MonoBehaviour && t.Assembly != typeof(Component).Assembly && depth < 3)
				Fill(component, 1, depth + 1);
			return component;
		}
	}
}
