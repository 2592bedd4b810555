/*
 * Spawns city groups on a timed schedule. One of four fixed starting pairs comes first, then a
 * third group at time 2 and a fourth at 170 that depend on the groups present, then four draws
 * from all eight groups.
 */
using System.Collections.Generic;
using System;

public class Sandbox4 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(0, CitiesN1N2);
	    yield return Event(2, CityN3);
	    yield return Event(170, CityN4);
	    yield return Event(350, CityN5);
	    yield return Event(530, CityN6);
	    yield return Event(710, CityN7);
	    yield return Event(890, CityN8);
	}
	
	void CitiesN1N2()
	{
		// Possible starting pairs are (A,D), (C,E), (F,G) and (H,B).
		SpawnOneOf(A, C, F, H);
		if (GroupSpawned(A)) Spawn(D);
		else if (GroupSpawned(C)) Spawn(E);
		else if (GroupSpawned(F)) Spawn(G);
		else if (GroupSpawned(H)) Spawn(B);
	}
	
	void CityN3()
	{
		// The candidates never include the pair itself; for example, the pair (A, D) may add C or
		// B.
		if (AllGroupsSpawned(A, D)) SpawnNotSpawnedOneOf(C, B);
		else if (AllGroupsSpawned(C, E)) SpawnNotSpawnedOneOf(D, F);
		else if (AllGroupsSpawned(G, F)) SpawnNotSpawnedOneOf(E, H);
		else if (AllGroupsSpawned(H, B)) SpawnNotSpawnedOneOf(A, G);
	}
	
	void CityN4()
	{
		// Each of the eight CityN3 outcomes matches exactly one branch. For example, (A, D) plus C
		// reaches the first branch and may add E or B, while (H, B) plus A skips the first two
		// because D is absent.
		if (AllGroupsSpawned(A, D, C)) SpawnNotSpawnedOneOf(E, B);
		else if (AllGroupsSpawned(A, D, B)) SpawnNotSpawnedOneOf(C, H);
		else if (AllGroupsSpawned(C, E, D)) SpawnNotSpawnedOneOf(A, F);
		else if (AllGroupsSpawned(C, E, F)) SpawnNotSpawnedOneOf(D, G);
		else if (AllGroupsSpawned(E, G, F)) SpawnNotSpawnedOneOf(C, H);
		else if (AllGroupsSpawned(F, G, H)) SpawnNotSpawnedOneOf(E, B);
		else if (AllGroupsSpawned(G, H, B)) SpawnNotSpawnedOneOf(A, F);
		else if (AllGroupsSpawned(A, H, B)) SpawnNotSpawnedOneOf(D, G);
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
