using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Threads with callbacks
/// </summary>
public class Threading : MonoBehaviour
{
	public const int InvalidId = -1;

	/// <summary>
	/// The worker runs on its own thread and must call done to report a result. Otherwise only a
	/// timeout ends the wait for it.
	/// </summary>
	public delegate void Worker(It.Action<object> done);

	protected class Info
	{
		public int id;
		public Threading owner;
		public It.Action<object> callback;
		public Thread thread;
		public bool done;
		public object result;
		public DateTime? timeout;
		public It.Action timeoutCallback;
		public Worker worker;

		public void WorkerDone(object result)
		{
			// This runs on the worker thread and only records the result. The callback runs later
			// in Update of the instance that started it, which drops it if it is gone.
			owner.Done(id, result);
		}

		public void Run()
		{
			worker(WorkerDone);
		}
	}

	protected int _id;
	protected Dictionary<int, Info> _threads = new Dictionary<int, Info>();
	protected List<Info> finished = new List<Info>();
	protected List<Info> timedOut = new List<Info>();
	
	private static Threading _instance;
	
	/// <summary>
	/// Starts the specified worker.
	/// </summary>
	/// <param name="worker">Worker.</param>
	/// <param name="callback">Callback.</param>
	public static int Start(Worker worker, It.Action<object> callback)
	{
		return Start(worker, callback, null, null);
	}

	/// <summary>
	/// Start the specified worker, callback and timeout.
	/// </summary>
	/// <param name="worker">Worker.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="timeout">Timeout.</param>
	/// <param name="timeoutCallback">Timeout callback.</param>
	public static int Start(Worker worker, It.Action<object> callback, TimeSpan? timeout, It.Action timeoutCallback)
	{
		// Setup instance
		if (_instance == null)
		{
			// Create the object
			_instance = new GameObject("Threading").AddComponent<Threading>();
		}
		
		// New id
		var id = _instance._id++;
		
		// Create info
		var info = new Info();
		info.id = id;
		info.owner = _instance;
		info.callback = callback;
		info.worker = worker;
		info.thread = new Thread(info.Run) { IsBackground = true };
		
		// Set timeout
		if (timeout != null)
		{
			// The deadline uses the local clock, which is checked each Update.
			info.timeout = DateTime.Now + timeout.Value;
			info.timeoutCallback = timeoutCallback;
		}
		
		// Save and start
		lock (_instance._threads)
			_instance._threads[id] = info;
		info.thread.Start();
		
		// Done
		return id;
	}

	/// <summary>
	/// Stops the specified thread
	/// </summary>
	/// <param name="threadId">Identifier.</param>
	public static void Stop(int threadId)
	{
		// Look up thread
		Info info;
		lock (_instance._threads)
		if (_instance._threads.TryGetValue(threadId, out info))
		{
			// A running thread cannot be aborted on .NET: it runs out in the background and its
			// result is dropped with its entry.
			
			// Remove from threads
			_instance._threads.Remove(threadId);
		}
	}

	/// <summary>
	/// Performed by the thread when work is done.
	/// Sets done and result for the thread
	/// </summary>
	/// <param name="threadId">Identifier.</param>
	/// <param name="result">Result.</param>
	protected void Done(int threadId, object result)
	{
		// Look up thread; the worker threads and the main thread share the table under its lock.
		Info info;
		lock (_threads)
		if (_threads.TryGetValue(threadId, out info))
		{
			// Done
			info.done = true;
			info.result = result;
		}
	}

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	protected virtual void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	protected virtual void OnDestroy()
	{
		// Stop all threads
		var ids = new List<int>(_threads.Keys);
		foreach (var id in ids)
		{
			Stop(id);
		}
		
		// Invalidate instance
		_instance = null;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	protected void Update()
	{
		// Current time
		var now = DateTime.Now;
		
		// Clear lists
		finished.Clear();
		// Entries are collected first, since Stop removes them from _threads and it can't change
		// while being enumerated.
		timedOut.Clear();
		
		// Get work out of the way
		var it = _threads.GetEnumerator();
		// Under the lock that Done takes, so each done and result is seen whole.
		lock (_threads)
		while (it.MoveNext())
		{
			// Done is checked before the deadline, so a worker that finishes late still gets its
			// result callback.
			if (it.Current.Value.done)
			{
				finished.Add(it.Current.Value);
			}
			else if (it.Current.Value.timeout != null)
			{
				if (it.Current.Value.timeout < now)
				{
					timedOut.Add(it.Current.Value);
				}
			}
		}
		
		// Run timed out callbacks
		foreach (var item in timedOut)
		{
			if (item.timeoutCallback != null)
			{
				item.timeoutCallback.Invoke();
			}
			
			// Stop drops its entry; a thread still running is left to end in the background.
			Stop(item.id);
		}
		
		// Run finished callbacks
		foreach (var item in finished)
		{
			// The callback is invoked with no null check, so every Start needs one.
			item.callback.Invoke(item.result);
			Stop(item.id);
		}
	}
}
