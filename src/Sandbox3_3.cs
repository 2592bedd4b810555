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
		// Every first pick leads to a partner; A, F and B each choose between two.
		SpawnOneOf(D, A, F, B);
		if (GroupSpawned(D)) Spawn(A);
		else if (GroupSpawned(A)) SpawnOneOf(D, F);
		else if (GroupSpawned(F)) SpawnOneOf(A, B);
		else if (GroupSpawned(B)) SpawnOneOf(F, E);
	}
	
	void CityN3()
	{
		// The four branches match every possible starting pair; for instance, a start of F then A
		// is matched as (A, F).
		if (AllGroupsSpawned(D, A)) Spawn(F);
		else if (AllGroupsSpawned(A, F)) SpawnOneOf(D, B);
		else if (AllGroupsSpawned(F, B)) SpawnOneOf(A, E);
		else if (AllGroupsSpawned(B, E)) SpawnOneOf(G, F);
	}
	
	void CityN4()
	{
		// Any state other than A, F and B together gets group C.
		if (AllGroupsSpawned(A, F, B)) Spawn(D);
		else Spawn(C);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(A, B, C, D, E, F, G);
	}
}
