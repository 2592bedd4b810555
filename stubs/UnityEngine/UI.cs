// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// UI widgets as plain values and events. Persistent listeners name a target object and a method,
// as a scene file wires them, so that Instantiate points them at the clone.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		public Object persistentTarget;
		public string persistentMethod;

		/// <summary>Wires a method of a scene object by name, as the scene file does.</summary>
		public void AddPersistentListener(Object target, string methodName)
		{
			persistentTarget = target;
			persistentMethod = methodName;
		}

		protected void InvokePersistent(object[] args)
		{
			if (!persistentTarget || persistentMethod == null)
				return;
			var method = EngineLoop.FindMethod(persistentTarget.GetType(), persistentMethod, args.Length)
				?? EngineLoop.FindMethod(persistentTarget.GetType(), persistentMethod, 0);
			method.Invoke(persistentTarget, method.GetParameters().Length == 0 ? null : args);
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] private UnityAction _listeners;

		public void AddListener(UnityAction call) { _listeners += call; }

		public void Invoke()
		{
			InvokePersistent(new object[0]);
			_listeners?.Invoke();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] private UnityAction<T0> _listeners;

		public void AddListener(UnityAction<T0> call) { _listeners += call; }

		public void Invoke(T0 arg0)
		{
			InvokePersistent(new object[] { arg0 });
			_listeners?.Invoke(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	public class EventTrigger : MonoBehaviour
	{
		[Serializable]
		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		[Serializable]
		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		/// <summary>What the event system does when the pointer does this over the object.</summary>
		public void Raise(EventTriggerType type)
		{
			foreach (var entry in triggers.ToArray())
				if (entry.eventID == type)
					entry.callback.Invoke(new BaseEventData());
		}
	}
}

namespace UnityEngine
{
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;

		/// <summary>
		/// A rough estimate, where Unity uses font metrics: half the font size per character, so 10
		/// characters at size 14 give 70.
		/// </summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		/// <summary>
		/// Allows 1.2 times the font size per line split at '\n', so two lines at size 14 give
		/// 33.6, while Unity measures the laid-out text with the font.
		/// </summary>
		public float preferredHeight { get { return (text.Split('\n').Length) * fontSize * 1.2f; } }
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }

		public Sprite sprite;
		public Type type;
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public SpriteState spriteState;

		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : Events.UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		private bool _isOn;

		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value)
					return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : Events.UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue;
		public float maxValue = 1f;
		public bool wholeNumbers;
		public RectTransform handleRect;
		private float _value;

		public float value
		{
			get { return _value; }
			set
			{
				var v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers)
					v = Mathf.Round(v);
				if (_value == v)
					return;
				_value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float verticalNormalizedPosition;
	}

	public class Shadow : MonoBehaviour
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
	}

	public class CanvasScaler : MonoBehaviour
	{
		public float scaleFactor = 1f;
	}
}
