/*
 * Base for level scripts whose Shedule yields timed actions; outside zen mode FixedUpdate runs at
 * most one due event per step while the game is not paused. Helpers spawn object groups through a
 * DelayedCityObjectSheduler on the same GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class SandboxSheduler : MonoBehaviour
{
	/// <summary>
	/// Single-bit group ids, 1 through 128, so several can be ORed into one value.
	/// </summary>
	protected const int A = 1 << 0;
	protected const int B = 1 << 1;
	protected const int C = 1 << 2;
	protected const int D = 1 << 3;
	protected const int E = 1 << 4;
	protected const int F = 1 << 5;
	protected const int G = 1 << 6;
	protected const int H = 1 << 7;

	private DelayedCityObjectSheduler _sheduler;
	private List<KeyValuePair<float, Action>> _events;

	void Start()
	{
		if (!The.ZenMode) {
			_sheduler = GetComponent<DelayedCityObjectSheduler>();
			_events = new List<KeyValuePair<float, Action>>(Shedule());
		}
	}

	void FixedUpdate()
	{
		if (!The.ZenMode) {
			foreach (KeyValuePair<float, Action> evt in _events)
			{
				if (evt.Key <= The.Game.LevelTime && !The.Game.Paused)
				{
					evt.Value();
					// Breaking right after Remove stops the loop from continuing over a list it
					// just changed, which the List enumerator would reject.
					_events.Remove(evt);
					break;
				}
			}
		}
	}

	protected abstract IEnumerable<KeyValuePair<float, Action>> Shedule();
	
	protected KeyValuePair<float, Action> Event(float time, Action action)
	{
		return new KeyValuePair<float, Action>(time, action);
	}

	protected int Spawn(int groupId)
	{
		_sheduler.Spawn(groupId);
		return groupId;
	}

	protected int SpawnOneOf(params int[] groupIds)
	{
		int id = groupIds[UnityEngine.Random.Range(0, groupIds.Length)];
		_sheduler.Spawn(id);
		return id;
	}

	protected int SpawnNotSpawnedOneOf(params int[] groupIds)
	{
		List<int> notSpawned = new List<int>();
		foreach (int id in groupIds)
		{
			if (!GroupSpawned(id))
			{
				notSpawned.Add(id);
			}
		}
		// With every listed group spawned already, nothing more spawns.
		if (notSpawned.Count == 0)
			return 0;
		int selected = notSpawned[UnityEngine.Random.Range(0, notSpawned.Count)];
		_sheduler.Spawn(selected);
		return selected;
	}
		
	protected bool GroupSpawned(int groupId)
	{
		return _sheduler.IsGroupSpawned(groupId);
	}

	/// <summary>
	/// ORs the ids into one value and asks GroupSpawned once; e.g. A and C give 5.
	/// </summary>
	protected bool AllGroupsSpawned(params int[] groupIds)
	{
		int accum = 0;
		foreach (int id in groupIds)
		{
			accum |= id;
		}
		return GroupSpawned(accum);
	}

	protected bool AnyGroupSpawned(params int[] groupIds)
	{
		foreach (int id in groupIds)
		{
			if (GroupSpawned(id))
				return true;
		}
		return false;
	}
}
