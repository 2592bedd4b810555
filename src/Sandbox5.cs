using System.Collections.Generic;
using System;

public class Sandbox5 : SandboxSheduler
{
	protected override IEnumerable<KeyValuePair<float, Action>> Shedule()
	{
	    yield return Event(1, CitiesN1N2);
	    yield return Event(2, CityN3);
	    yield return Event(120, CityN4);
	    yield return Event(300, CityN5);
	    yield return Event(450, CityN6);
	    yield return Event(600, CityN7);
	    yield return Event(800, CityN8);
	}
	
	void CitiesN1N2()
	{
		// Possible starting pairs are (A,D), (E,C), (B,F) and (G,H).
		SpawnOneOf(A, E, B, G);
		if (GroupSpawned(A)) Spawn(D);
		else if (GroupSpawned(E)) Spawn(C);
		else if (GroupSpawned(B)) Spawn(F);
		else if (GroupSpawned(G)) Spawn(H);
	}
	
	void CityN3()
	{
		if (AllGroupsSpawned(A, D)) SpawnOneOf(E, B, G, H);
		else if (AllGroupsSpawned(C, E)) SpawnOneOf(A, B, F);
		else if (AllGroupsSpawned(B, F)) SpawnOneOf(E, C, G, A);
		else if (AllGroupsSpawned(G, H)) SpawnOneOf(A, D, B);
	}
	
	void CityN4()
	{
		// Each branch spawns the starting-pair partner of the third group, which leaves two
		// complete pairs. For example, A, D and E gives C, because E and C are a starting pair.
		// The fourteen branches cover every outcome of CityN3.
		if (AllGroupsSpawned(A, D, E)) Spawn(C);
		else if (AllGroupsSpawned(A, D, B)) Spawn(F);
		else if (AllGroupsSpawned(A, D, G)) Spawn(H);
		else if (AllGroupsSpawned(A, D, H)) Spawn(G);
		else if (AllGroupsSpawned(C, E, A)) Spawn(D);
		else if (AllGroupsSpawned(C, E, B)) Spawn(F);
		else if (AllGroupsSpawned(C, E, F)) Spawn(B);
		else if (AllGroupsSpawned(B, F, E)) Spawn(C);
		else if (AllGroupsSpawned(B, F, C)) Spawn(E);
		else if (AllGroupsSpawned(B, F, A)) Spawn(D);
		else if (AllGroupsSpawned(B, F, G)) Spawn(H);
		else if (AllGroupsSpawned(G, H, B)) Spawn(F);
		else if (AllGroupsSpawned(G, H, A)) Spawn(D);
		else if (AllGroupsSpawned(G, H, D)) Spawn(A);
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
