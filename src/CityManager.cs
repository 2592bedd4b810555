/*
 * Grows city buildings on the grid and registers itself on The.Game in Awake. Create picks a
 * random city object filtered by the current year, price and rarity. ApplySubsidy finds the city
 * around a depot by flood fill over cells that have a City. It then spreads investment over those
 * cells and over free neighbouring cells, and a cell with a large enough share may get a new
 * building. The filters return new lists and leave cityObjects unchanged.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CityManager : MonoBehaviour
{

	public List<CityObject> cityObjects;
	
	void Awake() {
		The.Game.CityManager = this;
	}

	/// <summary>
	/// A cell is buildable when it is neither high nor deep, not planned, free of rails and not
	/// restricted. A cell that already holds a city object can still pass.
	/// </summary>
	private bool CanBuild(Cell cell) {
		return (!cell.high && !cell.deep && !cell.buildingPlanned && cell.RailPair.Mask == 0 && !cell.buildRestricted);
	}

	public void Create(Vector3 position) {
		Create(position, 0, 1);
	}

	/// <summary>
	/// A moneyLimit of 0 means no price limit, and rarity is judged around the cell at position.
	/// When no candidate survives the filters, nothing is created.
	/// </summary>
	public void Create(Vector3 position, int moneyLimit, int size) {
		List<CityObject> filtered = FilterByDate(cityObjects, The.Game.Year);
		if (moneyLimit != 0) {
			filtered = FilterByPrice(filtered, 0f, moneyLimit);
		}
		filtered = FilterByRareness(filtered, The.Game.World.GetCellAtPoint(position));
		List<CityObject> items = new List<CityObject>(filtered);
		if (items.Count > 0) {
			Create(position, items[UnityEngine.Random.Range(0, items.Count)].gameObject);
		}
	}

	public void Create(Vector3 position, GameObject prefab) {
		GameObject obj = Instantiate(prefab);
		obj.transform.position = position;
	}

	public void ApplySubsidy(Depot depot, int amount) {
		UniqueList<Cell> cityCells = new UniqueList<Cell>();
		UniqueList<CityObject> exisitedBuildings = new UniqueList<CityObject>();
		// The walk starts from the first cell the depot covers, and it only proceeds if that cell
		// has a City.
		Cell cell = The.Game.World.GetAffectedCells(depot.gameObject)[0];
		DetectCity(cell, cityCells, exisitedBuildings);

		List<CityObject> filtered = FilterByDate(cityObjects, The.Game.Year);
		List<Cell> shuffeledCity = new List<Cell>(cityCells);
		Utils.ShuffleArray(shuffeledCity);
		// City cells share ten times the amount and free neighbouring cells three times. Each list
		// is shuffled, so different cells get the largest shares.
		InvestCells(shuffeledCity, (float)amount * 10, filtered);

		List<Cell> neighboursOfPlan = new List<Cell>(DetectPlan(cityCells));
		Utils.ShuffleArray(neighboursOfPlan);
		InvestCells(neighboursOfPlan, (float) amount * 3, filtered);
	}

	/// <summary>
	/// The running amount is halved before each cell, so shares fall geometrically: 1000 gives 500,
	/// 250, 125, 62.5 and so on. Only shares above 100 try to build, so for 1000 at most the first
	/// three cells can.
	/// </summary>
	private void InvestCells(List<Cell> cells, float amount, List<CityObject> availableBuildings)
	{
		foreach (Cell buildCell in cells)
		{
			amount *= 0.5f;
			buildCell.cityInvestitions += amount;
			if (amount > 100)
				CheckCell(buildCell, availableBuildings);
		}
	}

	/// <summary>
	/// A cell holding a non-deletable city object is skipped. A deletable one sets the minimum
	/// price, so only more expensive buildings can replace it. Deletables already on the cell
	/// reduce the budget. Example: investment 300, deletables 50 and an existing penalty of 100
	/// allow prices above 100 up to 250.
	/// </summary>
	private void CheckCell(Cell cell, List<CityObject> availableBuildings) {
		if (!CanBuild(cell)) return;
		float removablePenalty = 0;
		if (cell.City != null) {
			Deletable del = cell.City.GetComponent<Deletable>();
			if (del != null)
				removablePenalty = del.penalty;
			else
				return;
		}
		int restorePenalty = 0;
		UniqueList<Deletable> deletables = cell.deletables;
		for (int i = 0; i < deletables.Count; i++)
		{
			Deletable del = deletables[i];
			restorePenalty += del.penalty;
		}
		List<CityObject> availableObjects = FilterByRareness(FilterByPrice(availableBuildings,
							removablePenalty, cell.cityInvestitions - restorePenalty), cell);
		if (availableObjects.Count > 0) {
			GameObject obj = availableObjects[UnityEngine.Random.Range(0, availableObjects.Count)].gameObject;
			List<Cell> affectedCells = new List<Cell>(The.Game.World.GetAffectedCells(obj, cell.Bounds.center));
			// Every cell the chosen prefab would cover must be buildable. Otherwise nothing is
			// built and the investment is kept.
			if (It.Every(affectedCells, CanBuild)) {
				Create(cell.Bounds.center, obj);
				// On success, the cell pays the deletables' penalties and the new building's
				// penalty out of its investment.
				cell.cityInvestitions -= restorePenalty;

				Deletable del = obj.GetComponent<Deletable>();
				if (del != null) {
					cell.cityInvestitions -= del.penalty;
				}
			}
	
		}
	}

	/// <summary>
	/// This recursive flood fill runs through all eight neighbours of cells that have a City. Once
	/// a building has been collected, its other cells stop the walk, so each building contributes a
	/// single cell.
	/// </summary>
	private void DetectCity(Cell cell, List<Cell> city, List<CityObject> buildings) {
		if (cell.City != null) {
			if (!city.Contains(cell)) {
				if (cell.City == null || !buildings.Contains(cell.City)) {
					city.Add(cell);
					if (cell.City != null)
						buildings.Add(cell.City);
					List<Cell> neighbours = cell.AllSiblings;
					for (int i = 0; i < neighbours.Count; i++)
					{
						Cell sibl = neighbours[i];
						DetectCity(sibl, city, buildings);
					}
				}
			}
		}
	}

	/// <summary>
	/// The UniqueList keeps a free cell bordering several city cells from being listed twice.
	/// </summary>
	private IEnumerable<Cell> DetectPlan(List<Cell> city) {
		UniqueList<Cell> neighbours = new UniqueList<Cell>();
		foreach (Cell cell in city) {
			List<Cell> siblings = cell.AllSiblings;
			for (int i = 0; i < siblings.Count; i++)
			{
				Cell sibl = siblings[i];
				if (sibl.City == null) {
					if (CanBuild(sibl))
						neighbours.Add(sibl);
				}
			}
		}
		return neighbours;
	}

	private List<CityObject> FilterByDate(List<CityObject> list, float year) {
		List<CityObject> output = new List<CityObject>();
		for (int i = 0; i < list.Count; i++)
		{
			CityObject city = list[i];
			// Both year bounds are inclusive.
			if (city.startYear <= year && year <= city.endYear)
				output.Add(city);
		}
		return output;
	}

	private List<CityObject> FilterByPrice(List<CityObject> list, float minPrice, float maxPrice) {
		List<CityObject> output = new List<CityObject>();
		for (int i = 0; i < list.Count; i++)
		{
			CityObject city = list[i];
			Deletable deletable = city.GetComponent<Deletable>();
			if (deletable != null) {
				// Objects without a Deletable never pass; the lower price bound is exclusive and
				// the upper bound inclusive.
				if (minPrice < deletable.penalty && deletable.penalty <= maxPrice)
					output.Add(city);
			}
		}
		return output;
	}

	private int MaxRare(int max, CityObject cityObject) {
		return Mathf.Max(max, cityObject.rare);
	}

	/// <summary>
	/// The search square reaches as far as the largest rare value in the list. For each city object
	/// name, the nearest distance found is kept, with the "(Clone)" suffix stripped so instance
	/// names match prefab names. An object with a nonzero rare is allowed only if no same-named
	/// object lies within rare rings. For example, rare 2 needs the nearest copy at distance 3 or
	/// more.
	/// </summary>
	private List<CityObject> FilterByRareness(List<CityObject> list, Cell buildCell) {
		Dictionary<string, int> found = new Dictionary<string, int>();
		int maxRadius = It.Reduce(list, 0, MaxRare);
		for (int y = -maxRadius; y <= maxRadius; y++) {
			for (int x = -maxRadius; x <= maxRadius; x++) {
				Cell cell = The.Game.World.GetCell(buildCell.X + x, buildCell.Y + y);
				if (cell != null && cell.City != null) {
					string cellObjName = cell.City.gameObject.name;
					if (cellObjName.EndsWith("(Clone)")) cellObjName = cellObjName.Substring(0, cellObjName.Length - "(Clone)".Length);
					// The larger axis offset is used as distance, the ring of the search square.
					int distance = Mathf.Max(Mathf.Abs(y), Mathf.Abs(x));
					if (!found.ContainsKey(cellObjName))
						found[cellObjName] = distance;
					else if (found[cellObjName] > distance)
						found[cellObjName] = distance;
				}
			}
		}
		List<CityObject> filtered = new List<CityObject>();
		foreach (CityObject obj in list) {
			if (obj.rare == 0) {
				filtered.Add(obj);
			}
			else {
				if (!found.ContainsKey(obj.gameObject.name)) {
					filtered.Add(obj);
				}
				else if (found[obj.gameObject.name] > obj.rare) {
					filtered.Add(obj);
				}
			}
		}
		return filtered;
	}

}
