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
		SpawnOneOf(A, B, C, F, G, H);
		// Groups B and G each choose between two partners; every other group has a fixed partner.
		if (GroupSpawned(A)) Spawn(B);
		else if (GroupSpawned(B)) SpawnOneOf(A, C);
		else if (GroupSpawned(C)) Spawn(B);
		else if (GroupSpawned(F)) Spawn(G);
		else if (GroupSpawned(G)) SpawnOneOf(F, H);
		else if (GroupSpawned(H)) Spawn(G);
	}
	
	void CityN3()
	{
		// Group D is added unconditionally.
		Spawn(D);
	}
	
	void CityN4()
	{
		// Group D is always present by now, so each branch matches one possible pair from
		// CitiesN1N2.
		if (AllGroupsSpawned(A, B, D)) SpawnOneOf(C, G, F);
		else if (AllGroupsSpawned(B, C, D)) SpawnOneOf(A, G, H);
		else if (AllGroupsSpawned(F, G, D)) SpawnOneOf(A, B, H);
		else if (AllGroupsSpawned(D, G, H)) SpawnOneOf(B, C, F);
	}
	
	void CityN5()
	{
		SpawnNotSpawnedOneOf(A, B, C, F, G, H);
	}
	
	void CityN6()
	{
		SpawnNotSpawnedOneOf(A, B, C, F, G, H);
	}
	
	void CityN7()
	{
		SpawnNotSpawnedOneOf(A, B, C, F, G, H);
	}
}
