using System.Collections.Generic;
using System;

public class Sandbox1 : SandboxSheduler
{
	/// <summary>
	/// Each pair is a start time and the action run at that time; entries are listed in increasing
	/// time.
	/// </summary>
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(0, CitiesN1N2);
	    yield return Event(2, CityN3);
	    yield return Event(120, CityN4);
	    yield return Event(300, CityN5);
	    yield return Event(480, CityN6);
	}
	
	void CitiesN1N2()
	{
		// Always yields two cities: one from the first pair and one from the second group of four.
		SpawnOneOf(16, 2);
		SpawnOneOf(1, 8, 4, 32);
	}
	
	void CityN3()
	{
		// Only the first branch that matches runs; if none of 1, 8, 4 or 32 has spawned, nothing
		// spawns.
		if (GroupSpawned(1)) SpawnNotSpawnedOneOf(8, 16, 2);
		else if (GroupSpawned(8)) SpawnNotSpawnedOneOf(1, 16, 2);
		else if (GroupSpawned(4)) SpawnNotSpawnedOneOf(32, 16, 2);
		else if (GroupSpawned(32)) SpawnNotSpawnedOneOf(4, 16, 2);
	}
	
	void CityN4()
	{
		if (GroupSpawned(1)) SpawnNotSpawnedOneOf(8, 16, 2);
		else if (GroupSpawned(8)) SpawnNotSpawnedOneOf(1, 16, 2);
		else if (GroupSpawned(4)) SpawnNotSpawnedOneOf(32, 16, 2);
		else if (GroupSpawned(32)) SpawnNotSpawnedOneOf(4, 16, 2);
	}
	
	void CityN5()
	{
		// Later events draw from all six groups.
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(1, 2, 4, 8, 16, 32);
	}
}
