/*
 * Spawns city groups on a timed schedule: two at time 0, then one each at 2, 120, 300 and 480. The
 * third and fourth picks depend on which of A, D, C or F came first, and the last two draw from
 * all six groups.
 */
using System.Collections.Generic;
using System;

public class Sandbox1 : SandboxSheduler
{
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
		SpawnOneOf(E, B);
		SpawnOneOf(A, D, C, F);
	}
	
	void CityN3()
	{
		// Only the first branch that matches runs; if none of A, D, C or F has spawned, nothing
		// spawns.
		if (GroupSpawned(A)) SpawnNotSpawnedOneOf(D, E, B);
		else if (GroupSpawned(D)) SpawnNotSpawnedOneOf(A, E, B);
		else if (GroupSpawned(C)) SpawnNotSpawnedOneOf(F, E, B);
		else if (GroupSpawned(F)) SpawnNotSpawnedOneOf(C, E, B);
	}
	
	/// <summary>
	/// The branches are the same as in CityN3, so the fourth group comes from the same list as the
	/// third.
	/// </summary>
	void CityN4()
	{
		if (GroupSpawned(A)) SpawnNotSpawnedOneOf(D, E, B);
		else if (GroupSpawned(D)) SpawnNotSpawnedOneOf(A, E, B);
		else if (GroupSpawned(C)) SpawnNotSpawnedOneOf(F, E, B);
		else if (GroupSpawned(F)) SpawnNotSpawnedOneOf(C, E, B);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F);
	}
}
