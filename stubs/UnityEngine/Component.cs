// Stand-in for the Unity engine (UnityEngine): components, scripts and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject attachedTo;

		public GameObject gameObject { get { return attachedTo; } }
		public Transform transform { get { return attachedTo.transform; } }
		public override string name { get { return attachedTo.name; } set { attachedTo.name = value; } }
		public string tag { get { return attachedTo.tag; } set { attachedTo.tag = value; } }

		public T GetComponent<T>() { return attachedTo.GetComponent<T>(); }
		public Component GetComponent(Type type) { return attachedTo.GetComponent(type); }
		public T[] GetComponents<T>() { return attachedTo.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return attachedTo.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls neither OnEnable nor OnDisable, as Unity's property
		/// does.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && attachedTo.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			EngineLoop.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)CallMessage(methodName, value));
		}

		public void Invoke(string methodName, float time)
		{
			EngineLoop.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => { if (this) CallMessage(methodName, null); }));
		}

		internal object CallMessage(string methodName, object value)
		{
			var method = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			// Nothing is logged when no method matches, unlike Unity's Invoke and StartCoroutine
			// by name, which log an error.
			if (method == null)
				return null;
			return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour _owner;
		private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		private float _waitUntil;
		private Coroutine _waitFor;
		internal bool endOfFrame;
		internal bool done;
		internal int steppedFrame = Time.frameCount;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_stack.Push(routine);
		}

		/// <summary>Runs the routine to its next yield once what it waits for is over.</summary>
		internal void Step()
		{
			if (done)
				return;
			if (!_owner || !_owner.gameObject.activeInHierarchy)
			{
				done = true;
				return;
			}
			if (Time.time < _waitUntil - 1e-4f || (_waitFor != null && !_waitFor.done))
				return;
			_waitFor = null;
			endOfFrame = false;
			steppedFrame = Time.frameCount;
			while (_stack.Count > 0)
			{
				var top = _stack.Peek();
				if (!top.MoveNext())
				{
					_stack.Pop();
					continue;
				}
				var current = top.Current;
				if (current is IEnumerator nested)
				{
					_stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait)
					_waitUntil = Time.time + wait.seconds;
				else if (current is Coroutine other)
					_waitFor = other;
				else if (current is WaitForEndOfFrame)
					endOfFrame = true;
				return;
			}
			done = true;
		}
	}
}
