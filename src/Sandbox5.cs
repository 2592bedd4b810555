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
		// Possible starting pairs are (1,8), (16,4), (2,32) and (64,128).
		SpawnOneOf(1, 16, 2, 64);
		if (GroupSpawned(1)) Spawn(8);
		else if (GroupSpawned(16)) Spawn(4);
		else if (GroupSpawned(2)) Spawn(32);
		else if (GroupSpawned(64)) Spawn(128);
	}
	
	void CityN3()
	{
		if (AllGroupsSpawned(1, 8)) SpawnOneOf(16, 2, 64, 128);
		else if (AllGroupsSpawned(4, 16)) SpawnOneOf(1, 2, 32);
		else if (AllGroupsSpawned(2, 32)) SpawnOneOf(16, 4, 64, 1);
		else if (AllGroupsSpawned(64, 128)) SpawnOneOf(1, 8, 2);
	}
	
	void CityN4()
	{
		// Each branch spawns the starting-pair partner of the third group, which leaves two
		// complete pairs. For example, 1, 8 and 16 gives 4, because 16 and 4 are a starting pair.
		// The fourteen branches cover every outcome of CityN3.
		if (AllGroupsSpawned(1, 8, 16)) Spawn(4);
		else if (AllGroupsSpawned(1, 8, 2)) Spawn(32);
		else if (AllGroupsSpawned(1, 8, 64)) Spawn(128);
		else if (AllGroupsSpawned(1, 8, 128)) Spawn(64);
		else if (AllGroupsSpawned(4, 16, 1)) Spawn(8);
		else if (AllGroupsSpawned(4, 16, 2)) Spawn(32);
		else if (AllGroupsSpawned(4, 16, 32)) Spawn(2);
		else if (AllGroupsSpawned(2, 32, 16)) Spawn(4);
		else if (AllGroupsSpawned(2, 32, 4)) Spawn(16);
		else if (AllGroupsSpawned(2, 32, 1)) Spawn(8);
		else if (AllGroupsSpawned(2, 32, 64)) Spawn(128);
		else if (AllGroupsSpawned(64, 128, 2)) Spawn(32);
		else if (AllGroupsSpawned(64, 128, 1)) Spawn(8);
		else if (AllGroupsSpawned(64, 128, 8)) Spawn(1);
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
