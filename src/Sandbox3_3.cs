using System.Collections.Generic;
using System;

public class Sandbox3_3 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    // The first event fires at time 1, not 0.
	    yield return Event(1, CitiesN1N2);
	    yield return Event(30, CityN3);
	    yield return Event(60, CityN4);
	    yield return Event(120, CityN5);
	    yield return Event(240, CityN6);
	    yield return Event(300, CityN7);
	}
	
	void CitiesN1N2()
	{
		// Every first pick leads to a partner; 1, 32 and 2 each choose between two.
		SpawnOneOf(8, 1, 32, 2);
		if (GroupSpawned(8)) Spawn(1);
		else if (GroupSpawned(1)) SpawnOneOf(8, 32);
		else if (GroupSpawned(32)) SpawnOneOf(1, 2);
		else if (GroupSpawned(2)) SpawnOneOf(32, 16);
	}
	
	void CityN3()
	{
		// The four branches match every possible starting pair; for instance, a start of 32 then 1
		// is matched as (1, 32).
		if (AllGroupsSpawned(8, 1)) Spawn(32);
		else if (AllGroupsSpawned(1, 32)) SpawnOneOf(8, 2);
		else if (AllGroupsSpawned(32, 2)) SpawnOneOf(1, 16);
		else if (AllGroupsSpawned(2, 16)) SpawnOneOf(64, 32);
	}
	
	void CityN4()
	{
		// Any state other than 1, 32 and 2 together gets group 4.
		if (AllGroupsSpawned(1, 32, 2)) Spawn(8);
		else Spawn(4);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32, 64);
	}
}
