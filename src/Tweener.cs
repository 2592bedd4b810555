using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls a function once a frame for a set time, passing the progress. Nothing has to tick it:
/// like Pool, it makes its own GameObject on demand, and the tweens go when a scene unloads and
/// destroys it.
/// </summary>
public static class Tweener
{
	/// <summary>
	/// first is set on the first call of a tween and last on its final one; userData is what was
	/// passed to Start.
	/// </summary>
	public class Info
	{
		public bool first;
		public bool last;
		public object userData;
	}

	public delegate void Ticker(float t);
	public delegate void TickerEx(float t, Info info);
	/// <summary>
	/// Penner's form: time t of duration d maps to a value from b to b + c.
	/// </summary>
	public delegate float Easing(float t, float b, float c, float d);
	/// <summary>
	/// While this returns true, the tween holds: it is not called and its time stands still.
	/// </summary>
	public delegate bool PauseCheck();

	private class Tween
	{
		public int handle;
		public float duration;
		public double elapsed;
		public bool started;
		public bool stopped;
		public TickerEx ticker;
		public Easing easing;
		public PauseCheck paused;
		public Info info;
	}

	private class Runner : MonoBehaviour
	{
		public readonly List<Tween> tweens = new List<Tween>();

		private void Update()
		{
			float deltaTime = Time.deltaTime;
			// Callbacks may start and stop tweens, so the loop runs over a copy: tweens started now
			// begin next frame, and stopped ones are skipped.
			Tween[] current = tweens.ToArray();
			for (int i = 0; i < current.Length; i++)
			{
				Tween tween = current[i];
				if (!tween.stopped && (tween.paused == null || !tween.paused()))
				{
					Tick(tween, deltaTime);
				}
			}
		}

		private void Tick(Tween tween, float deltaTime)
		{
			bool first = !tween.started;
			if (first)
			{
				tween.started = true;
			}
			else
			{
				tween.elapsed += deltaTime;
			}
			// Time adds up in double and may fall short of the duration by a rounding error, so
			// 0.5 s at 0.02 s a frame ends on the 25th step. An endless tween never ends and passes
			// the seconds elapsed.
			bool last = tween.elapsed >= tween.duration * (1.0 - 1e-6);
			float t = last ? 1f : (float)(float.IsPositiveInfinity(tween.duration) ? tween.elapsed : tween.elapsed / tween.duration);
			if (tween.easing != null)
			{
				t = tween.easing(t, 0f, 1f, 1f);
			}
			if (last)
			{
				Remove(tween);
			}
			tween.info.first = first;
			tween.info.last = last;
			tween.ticker(t, tween.info);
		}

		public void Remove(Tween tween)
		{
			tween.stopped = true;
			tweens.Remove(tween);
		}
	}

	private static Runner _runner;

	/// <summary>
	/// Handles count up from 1, so they never repeat and are never -1.
	/// </summary>
	private static int _lastHandle;

	/// <summary>
	/// Calls ticker once a frame from the next frame on, with t from 0 to 1 over duration seconds
	/// (through easing when given); the final call has t = 1. With float.PositiveInfinity it runs
	/// until stopped and t is the seconds elapsed. Returns the handle for Stop.
	/// </summary>
	public static int Start(float duration, Ticker ticker, Easing easing = null, PauseCheck paused = null, object userData = null)
	{
		return Start(duration, (t, info) => ticker(t), easing, paused, userData);
	}

	public static int Start(float duration, TickerEx ticker, Easing easing = null, PauseCheck paused = null, object userData = null)
	{
		if (!_runner)
		{
			_runner = new GameObject("Tweener").AddComponent<Runner>();
		}
		Tween tween = new Tween
		{
			handle = ++_lastHandle,
			duration = duration,
			ticker = ticker,
			easing = easing,
			paused = paused,
			info = new Info { userData = userData }
		};
		_runner.tweens.Add(tween);
		return tween.handle;
	}

	/// <summary>
	/// Calls callback once, after seconds, with t = 1.
	/// </summary>
	public static int Delay(float seconds, Ticker callback)
	{
		return Start(seconds, (t, info) => { if (info.last) callback(t); });
	}

	public static int Delay(float seconds, Action callback)
	{
		return Start(seconds, (t, info) => { if (info.last) callback(); });
	}

	/// <summary>
	/// Unknown, finished and already stopped handles, -1 among them, are ignored.
	/// </summary>
	public static void Stop(int handle)
	{
		if (!_runner)
		{
			return;
		}
		Tween tween = _runner.tweens.Find(item => item.handle == handle);
		if (tween != null)
		{
			_runner.Remove(tween);
		}
	}

	#region Easing

	public static float QuadEaseIn(float t, float b, float c, float d)
	{
		t /= d;
		return c * t * t + b;
	}

	public static float CubicEaseIn(float t, float b, float c, float d)
	{
		t /= d;
		return c * t * t * t + b;
	}

	public static float SineEaseIn(float t, float b, float c, float d)
	{
		return (float)(c * (1.0 - Math.Cos(t / d * (Math.PI / 2.0))) + b);
	}

	public static float ExpoEaseIn(float t, float b, float c, float d)
	{
		return t == 0f ? b : (float)(c * Math.Pow(2.0, 10.0 * (t / d - 1.0)) + b);
	}

	public static float ExpoEaseOut(float t, float b, float c, float d)
	{
		return t == d ? b + c : (float)(c * (1.0 - Math.Pow(2.0, -10.0 * t / d)) + b);
	}

	public static float CircEaseIn(float t)
	{
		double x = t;
		return (float)(1.0 - Math.Sqrt(Math.Max(0.0, 1.0 - x * x)));
	}

	public static float CircEaseInOut(float t, float b, float c, float d)
	{
		double x = 2.0 * t / d;
		if (x < 1.0)
		{
			return (float)(c / 2.0 * (1.0 - Math.Sqrt(Math.Max(0.0, 1.0 - x * x))) + b);
		}
		x -= 2.0;
		return (float)(c / 2.0 * (1.0 + Math.Sqrt(Math.Max(0.0, 1.0 - x * x))) + b);
	}

	/// <summary>
	/// Falls to the end and bounces three times, each bounce lower.
	/// </summary>
	public static float BounceEaseOut(float t, float b, float c, float d)
	{
		double x = t / d;
		double y;
		if (x < 1.0 / 2.75)
		{
			y = 7.5625 * x * x;
		}
		else if (x < 2.0 / 2.75)
		{
			x -= 1.5 / 2.75;
			y = 7.5625 * x * x + 0.75;
		}
		else if (x < 2.5 / 2.75)
		{
			x -= 2.25 / 2.75;
			y = 7.5625 * x * x + 0.9375;
		}
		else
		{
			x -= 2.625 / 2.75;
			y = 7.5625 * x * x + 0.984375;
		}
		return (float)(c * y + b);
	}

	#endregion
}
