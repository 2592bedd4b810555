// Stand-in for the Unity engine (UnityEngine): the player loop that the engine runs and a host
// drives. It keeps the scene's objects and sends their messages, one frame per call of Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		private static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
		private static readonly Dictionary<(Type, string, int), MethodInfo> _methods = new Dictionary<(Type, string, int), MethodInfo>();
		private static int _assetScopes, _loading;
		private static readonly List<Component> _toAwake = new List<Component>();

		/// <summary>The project's script execution order: scripts of a type set here below 0 get their messages before the rest, above 0 after.</summary>
		public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();

		/// <summary>While the returned scope is open, new objects are assets (prefabs): outside the scene, given no messages.</summary>
		public static IDisposable Assets()
		{
			_assetScopes++;
			return new Scope(() => _assetScopes--);
		}

		/// <summary>While the returned scope is open, Awake waits, as it does while a scene file loads.</summary>
		public static IDisposable Loading()
		{
			_loading++;
			return new Scope(() =>
			{
				if (--_loading == 0)
				{
					var list = _toAwake.ToArray();
					_toAwake.Clear();
					foreach (var c in list)
						Awake(c);
				}
			});
		}

		private sealed class Scope : IDisposable
		{
			private Action _end;
			public Scope(Action end) { _end = end; }
			public void Dispose() { _end?.Invoke(); _end = null; }
		}

		internal static void Created(GameObject go)
		{
			go.isAsset = _assetScopes > 0;
			if (!go.isAsset)
				objects.Add(go);
		}

		internal static void Added(Component c)
		{
			var go = c.gameObject;
			if (go.isAsset)
				return;
			components.Add(c);
			if (go.activeInHierarchy)
				Awake(c);
		}

		/// <summary>Puts a freshly cloned hierarchy into the scene and wakes it.</summary>
		internal static void Register(GameObject root)
		{
			var all = new List<GameObject>();
			Collect(root, all);
			objects.AddRange(all);
			foreach (var go in all)
				foreach (var c in go.components)
					if (!(c is Transform))
						components.Add(c);
			AwakeAll(root);
		}

		private static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform)
				Collect(child.gameObject, into);
		}

		internal static void AwakeAll(GameObject root)
		{
			if (root.isAsset || !root.activeInHierarchy)
				return;
			foreach (var c in root.components.ToArray())
				Awake(c);
			foreach (Transform child in root.transform)
				AwakeAll(child.gameObject);
		}

		/// <summary>
		/// Only Awake is sent here; Unity follows Awake with OnEnable for an enabled script, and
		/// this stub never sends OnEnable.
		/// </summary>
		private static void Awake(Component c)
		{
			if (!(c is MonoBehaviour b) || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy)
				return;
			if (_loading > 0)
			{
				_toAwake.Add(c);
				return;
			}
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!_methods.TryGetValue(key, out var method))
			{
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				_methods[key] = method;
			}
			return method;
		}

		private static object Call(MonoBehaviour b, string message, object arg = null)
		{
			var method = FindMethod(b.GetType(), message, arg == null ? 0 : 1);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(b, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>Sends the message to every running script, starting first any not yet started.</summary>
		private static void Send(string message)
		{
			foreach (var c in components.OrderBy(c => ExecutionOrder.TryGetValue(c.GetType(), out var order) ? order : 0).ToArray())
				if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					Start(b);
					if (!b.destroyed)
						Call(b, message);
				}
		}

		private static void Start(MonoBehaviour b)
		{
			if (b.started)
				return;
			b.started = true;
			if (Call(b, "Start") is System.Collections.IEnumerator routine)
				b.StartCoroutine(routine);
		}

		/// <summary>One frame: Starts, FixedUpdate, triggers, Update, coroutines and invokes, LateUpdate, destroys, scene change.</summary>
		public static void Frame()
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b && b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Start(b);
			// FixedUpdate runs exactly once per Frame here, whereas Unity runs it on its fixed
			// timestep, zero or more times per rendered frame.
			Send("FixedUpdate");
			Triggers();
			Send("Update");
			foreach (var c in components.ToArray())
				if (c is Animation a && a.isActiveAndEnabled && !a.destroyed)
					a.Advance(Time.deltaTime);
				else if (c is Animator animator && animator.isActiveAndEnabled && !animator.destroyed)
					animator.Advance(Time.deltaTime);
			foreach (var co in coroutines.ToArray())
				if (co.steppedFrame != Time.frameCount)
					co.Step();
			var due = invokes.Where(i => i.Key <= Time.time + 1e-4f).ToList();
			foreach (var i in due)
			{
				invokes.Remove(i);
				i.Value();
			}
			Send("LateUpdate");
			foreach (var co in coroutines.ToArray())
				if (co.endOfFrame)
					co.Step();
			coroutines.RemoveAll(co => co.done);
			while (destroyQueue.Count > 0)
			{
				var list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in list)
					DestroyNow(o);
			}
			Input.EndFrame();
			Time.Advance();
			SceneManagement.SceneManager.LoadPending();
		}

		/// <summary>
		/// Only OnTriggerEnter is sent, for each pair of overlapping enabled boxes where at least
		/// one collider has a rigidbody, and isTrigger is ignored; Unity also sends OnTriggerStay
		/// and OnTriggerExit, and gives OnCollisionEnter instead when neither collider is a
		/// trigger.
		/// </summary>
		private static void Triggers()
		{
			var all = components.OfType<Collider>().Where(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy).ToArray();
			var moving = all.Where(c => c.attachedRigidbody != null).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in moving)
			{
				var bounds = a.bounds;
				foreach (var b in all)
				{
					if (a == b || now.Contains((b, a)) || !bounds.Intersects(b.bounds))
						continue;
					now.Add((a, b));
					if (_touching.Contains((a, b)) || _touching.Contains((b, a)))
						continue;
					foreach (var s in a.GetComponents<MonoBehaviour>())
						if (!s.destroyed && b)
							Call(s, "OnTriggerEnter", b);
					foreach (var s in b.GetComponents<MonoBehaviour>())
						if (!s.destroyed && a)
							Call(s, "OnTriggerEnter", a);
				}
			}
			_touching.Clear();
			_touching.UnionWith(now);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform)
					DestroyNow(child.gameObject);
				foreach (var c in go.components.ToArray())
					DestroyComponent(c);
				go.transform.SetParent(null, false);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Transform t)
				DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		/// <summary>
		/// Unity calls OnDisable before OnDestroy on an enabled script; this stub calls only
		/// OnDestroy, and only for a script that was awoken.
		/// </summary>
		private static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b && b.awoken && !b.destroyed)
				Call(b, "OnDestroy");
			c.destroyed = true;
			components.Remove(c);
		}

		/// <summary>Destroys every object of the scene, as leaving it does.</summary>
		public static void Clear()
		{
			foreach (var go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			objects.Clear();
			components.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			_touching.Clear();
			_toAwake.Clear();
		}

		/// <summary>Every active object of the scene, for a host that looks at it.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToArray(); } }
	}
}
