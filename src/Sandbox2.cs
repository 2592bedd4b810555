using System.Collections.Generic;
using System;

public class Sandbox2 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(0, CitiesN1N2);
	    yield return Event(30, CityN3);
	    yield return Event(180, CityN4);
	    yield return Event(420, CityN5);
	    yield return Event(660, CityN6);
	    yield return Event(880, CityN7);
	}
	
	void CitiesN1N2()
	{
		// The first city comes from six groups, and the chain below picks its partner.
		SpawnOneOf(1, 2, 4, 32, 64, 128);
		// Groups 2 and 64 each choose between two partners; every other group has a fixed partner.
		if (GroupSpawned(1)) Spawn(2);
		else if (GroupSpawned(2)) SpawnOneOf(1, 4);
		else if (GroupSpawned(4)) Spawn(2);
		else if (GroupSpawned(32)) Spawn(64);
		else if (GroupSpawned(64)) SpawnOneOf(32, 128);
		else if (GroupSpawned(128)) Spawn(64);
	}
	
	void CityN3()
	{
		// Group 8 is added unconditionally.
		Spawn(8);
	}
	
	void CityN4()
	{
		// Group 8 is always present by now, so each branch matches one possible pair from
		// CitiesN1N2.
		if (AllGroupsSpawned(1, 2, 8)) SpawnOneOf(4, 64, 32);
		else if (AllGroupsSpawned(2, 4, 8)) SpawnOneOf(1, 64, 128);
		else if (AllGroupsSpawned(32, 64, 8)) SpawnOneOf(1, 2, 128);
		else if (AllGroupsSpawned(8, 64, 128)) SpawnOneOf(2, 4, 32);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 32, 64, 128);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 32, 64, 128);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 32, 64, 128);
	}
}
