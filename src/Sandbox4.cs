using System.Collections.Generic;
using System;

public class Sandbox4 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(0, CitiesN1N2);
	    // Fires at time 2, just after the first pair.
	    yield return Event(2, CityN3);
	    yield return Event(170, CityN4);
	    yield return Event(350, CityN5);
	    yield return Event(530, CityN6);
	    yield return Event(710, CityN7);
	    yield return Event(890, CityN8);
	}
	
	void CitiesN1N2()
	{
		// Possible starting pairs are (1,8), (4,16), (32,64) and (128,2).
		SpawnOneOf(1, 4, 32, 128);
		if (GroupSpawned(1)) Spawn(8);
		else if (GroupSpawned(4)) Spawn(16);
		else if (GroupSpawned(32)) Spawn(64);
		else if (GroupSpawned(128)) Spawn(2);
	}
	
	void CityN3()
	{
		// Each branch matches one starting pair and picks between two groups.
		if (AllGroupsSpawned(1, 8)) SpawnNotSpawnedOneOf(4, 2);
		else if (AllGroupsSpawned(4, 16)) SpawnNotSpawnedOneOf(8, 32);
		else if (AllGroupsSpawned(64, 32)) SpawnNotSpawnedOneOf(16, 128);
		else if (AllGroupsSpawned(128, 2)) SpawnNotSpawnedOneOf(1, 64);
	}
	
	void CityN4()
	{
		// The eight branches are the four starting pairs, each combined with either choice from
		// CityN3.
		if (AllGroupsSpawned(1, 8, 4)) SpawnNotSpawnedOneOf(16, 2);
		else if (AllGroupsSpawned(1, 8, 2)) SpawnNotSpawnedOneOf(4, 128);
		else if (AllGroupsSpawned(4, 16, 8)) SpawnNotSpawnedOneOf(1, 32);
		else if (AllGroupsSpawned(4, 16, 32)) SpawnNotSpawnedOneOf(8, 64);
		else if (AllGroupsSpawned(16, 64, 32)) SpawnNotSpawnedOneOf(4, 128);
		else if (AllGroupsSpawned(32, 64, 128)) SpawnNotSpawnedOneOf(16, 2);
		else if (AllGroupsSpawned(64, 128, 2)) SpawnNotSpawnedOneOf(1, 32);
		else if (AllGroupsSpawned(1, 128, 2)) SpawnNotSpawnedOneOf(8, 64);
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
