// Stand-in for the Unity engine (UnityEngine): legacy animation. Clips have a name and a length;
// playing advances their time with the frames and stops at the end (loops keep going), sending
// their events as their time passes. An Animator's states end with their animation event.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default, Once, Loop }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	/// <summary>A function name that the clip sends to its object when its time passes.</summary>
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		internal bool playing;
		public float time;
		public float speed = 1f;

		public static implicit operator bool(AnimationState state) { return state != null; }

		public string name { get { return clip.name; } }
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return clip.length > 0 ? time / clip.length : 1f; } set { time = value * clip.length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> _states = new List<AnimationState>();
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			_states.Add(new AnimationState { clip = clip });
			if (this.clip == null)
				this.clip = clip;
		}

		public AnimationState this[string name] { get { return _states.Find(s => s.name == name); } }
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public IEnumerator GetEnumerator() { return _states.ToArray().GetEnumerator(); }
		public bool isPlaying { get { return _states.Exists(s => s.playing); } }
		public bool IsPlaying(string name) { return this[name]?.playing == true; }

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
		{
			var state = this[name];
			if (state == null)
				return false;
			Stop();
			if (!state.playing)
				state.time = 0f;
			state.playing = true;
			clip = state.clip;
			return true;
		}

		public void Stop()
		{
			foreach (var s in _states)
			{
				s.playing = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			var state = this[name];
			if (state != null)
			{
				state.playing = false;
				state.time = 0f;
			}
		}

		public void Rewind(string name)
		{
			var state = this[name];
			if (state != null)
				state.time = 0f;
		}

		internal void Advance(float delta)
		{
			foreach (var s in _states)
			{
				if (!s.playing)
					continue;
				var from = s.time;
				s.time += delta * s.speed;
				if (s.time >= s.length && s.clip.wrapMode != WrapMode.Loop)
				{
					s.time = s.length;
					s.playing = false;
				}
				var to = s.time;
				foreach (var e in s.clip.events)
					if (e.time > from && e.time <= to)
						gameObject.SendMessage(e.functionName);
			}
		}
	}

	/// <summary>Plays named states of a length; the end of one sends its animation event, a function name, to the object.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public Dictionary<string, (float length, string endEvent)> states = new Dictionary<string, (float, string)>();
		private float _time;

		public void Play(string stateName) { state = stateName; _time = 0f; }

		internal void Advance(float delta)
		{
			if (state == null || !states.TryGetValue(state, out var s) || _time >= s.length)
				return;
			_time += delta;
			if (_time >= s.length)
				gameObject.SendMessage(s.endEvent);
		}
	}
}
