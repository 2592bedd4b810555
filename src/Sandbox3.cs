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
		// The two picks give four possible pairs, and each one is matched in CityN3 and CityN4.
		SpawnOneOf(4, 64);
		SpawnOneOf(1, 16);
	}
	
	void CityN3()
	{
		// The four branches cover the pairs (1,4), (16,4), (16,64) and (1,64).
		if (AllGroupsSpawned(1, 4)) SpawnOneOf(8, 128);
		else if (AllGroupsSpawned(16, 4)) SpawnOneOf(2, 32);
		else if (AllGroupsSpawned(16, 64)) SpawnOneOf(8, 128);
		else if (AllGroupsSpawned(1, 64)) SpawnOneOf(2, 32);
	}
	
	void CityN4()
	{
		// The group added here depends only on the starting pair, not on what CityN3 picked.
		if (AllGroupsSpawned(1, 4)) Spawn(32);
		else if (AllGroupsSpawned(16, 4)) Spawn(128);
		else if (AllGroupsSpawned(16, 64)) Spawn(2);
		else if (AllGroupsSpawned(1, 64)) Spawn(8);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64, 128);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64, 128);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64, 128);
	}
	
	void CityN8()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64, 128);
	}
}
