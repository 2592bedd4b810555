/*
 * Spawns city groups on a timed schedule. A starting pair of C or G with A or E comes first, then
 * a third and fourth group chosen from that pair, then four draws from all eight groups.
 */
using System.Collections.Generic;
using System;

public class Sandbox3 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(0, CitiesN1N2);
	    yield return Event(30, CityN3);
	    yield return Event(170, CityN4);
	    yield return Event(350, CityN5);
	    yield return Event(530, CityN6);
	    yield return Event(710, CityN7);
	    yield return Event(890, CityN8);
	}
	
	void CitiesN1N2()
	{
		SpawnOneOf(C, G);
		SpawnOneOf(A, E);
	}
	
	void CityN3()
	{
		// The four branches cover the pairs (A,C), (E,C), (E,G) and (A,G).
		if (AllGroupsSpawned(A, C)) SpawnOneOf(D, H);
		else if (AllGroupsSpawned(E, C)) SpawnOneOf(B, F);
		else if (AllGroupsSpawned(E, G)) SpawnOneOf(D, H);
		else if (AllGroupsSpawned(A, G)) SpawnOneOf(B, F);
	}
	
	/// <summary>
	/// CityN3's picks never complete another checked pair, so the same branch matches again here.
	/// For example, for (A, C) CityN3 adds D or H and this adds F.
	/// </summary>
	void CityN4()
	{
		if (AllGroupsSpawned(A, C)) Spawn(F);
		else if (AllGroupsSpawned(E, C)) Spawn(H);
		else if (AllGroupsSpawned(E, G)) Spawn(B);
		else if (AllGroupsSpawned(A, G)) Spawn(D);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G, H);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G, H);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G, H);
	}
	
	void CityN8()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G, H);
	}
}
