// Stand-in for the Unity engine (UnityEngine): GameObject, a named holder of components in the
// transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		private bool _active = true;
		private Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			_transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(_transform);
			EngineLoop.Created(this);
			foreach (var t in types)
				if (t != typeof(RectTransform) && t != typeof(Transform))
					AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unity sends OnEnable and OnDisable to the scripts when the object's active state
		/// changes; here activating only wakes scripts not yet awoken, and deactivating sends
		/// nothing.
		/// </summary>
		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			if (value && activeInHierarchy && !isAsset)
				EngineLoop.AwakeAll(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null)
					AddComponent(req.type == typeof(Collider) ? typeof(BoxCollider) : req.type);
			if (type == typeof(RectTransform))
			{
				if (!(_transform is RectTransform))
					ReplaceTransform(new RectTransform());
				return _transform;
			}
			var component = (Component)Activator.CreateInstance(type, true);
			Serialization.SetDefaults(component);
			Attach(component);
			EngineLoop.Added(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.attachedTo = this;
			components.Add(component);
		}

		private void ReplaceTransform(RectTransform rect)
		{
			var old = _transform;
			rect.attachedTo = this;
			rect.CopyFrom(old);
			components[components.IndexOf(old)] = rect;
			_transform = rect;
			old.destroyed = true;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			var own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in _transform)
			{
				var found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>Calls the named method on every script of this object, as Unity's message.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b && !c.destroyed)
					b.CallMessage(methodName, value);
		}

		/// <summary>
		/// Unity's Find also takes a path of parent and child names joined by slashes; here only an
		/// active object whose own name equals the string matches.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var go in EngineLoop.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		internal GameObject CloneHierarchy(Transform parent, Dictionary<object, object> map)
		{
			var clone = new GameObject(name) { tag = tag, layer = layer, _active = _active, isAsset = false };
			EngineLoop.objects.Remove(clone);
			map[this] = clone;
			if (_transform is RectTransform)
				clone.ReplaceTransform(new RectTransform());
			clone._transform.CopyFrom(_transform);
			clone._transform.SetParent(parent, false);
			map[_transform] = clone._transform;
			foreach (var c in components)
			{
				if (c is Transform || c.destroyed)
					continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (var child in _transform.children.ToArray())
				child.gameObject.CloneHierarchy(clone._transform, map);
			return clone;
		}
	}
}
