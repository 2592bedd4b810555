/*
 * Scatters blocker and filler prefabs over a cell-aligned area once at startup. Start places the
 * blockers first, then sorts the fillers into price classes by penalty and places each class up to
 * its own cell target. Every placement marks its cells buildingPlanned, so later placements avoid
 * earlier ones. The component then destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[AddComponentMenu("RV3D/Objects/Random Object Area")]
[RequireComponent(typeof(CellAligned))]
public class RandomArea : MonoBehaviour {

	public enum PriceClass {
		Cheap, Average, Expensive, UltraExpensive
	}

	public int blockedCellCount;
	public List<Undeletable> blockers;

	public int cheapFilledCellCount;
	public int averageFilledCellCount;
	public int expensiveFilledCellCount;
	public int ultraExpensiveFilledCellCount;

	public List<GameObject> fillers;

	/// <summary>
	/// Each threshold is an inclusive upper bound: 2000 is Cheap, 2001 is Average and 10001 is
	/// UltraExpensive.
	/// </summary>
	private PriceClass GetPriceClass(int penalty) { 
		if(penalty <= 2000) {
			return PriceClass.Cheap;
		} else if(penalty <= 5000) {
			return PriceClass.Average;
		} else if(penalty <= 10000) {
			return PriceClass.Expensive;
		} else {
			return PriceClass.UltraExpensive;
		}
	}

	/// <summary>
	/// A cell is free only if it is not deep or high, not restricted, outside any city, holds no
	/// deletables and is not already planned.
	/// </summary>
	private bool CanBuild(Cell cell) {
		return !(cell.deep || cell.high || cell.buildRestricted || cell.City != null || cell.deletables.Count > 0 || cell.buildingPlanned);
	}


	// Use this for initialization
	void Start () {
		//arranging structures (undeletables)
		PlaceObjects(blockers, blockedCellCount);

		//arranging deletables by penalty
		var deletables = new Dictionary<PriceClass, List<Deletable>>();
		var counts = new Dictionary<PriceClass, int>();
		counts.Add(PriceClass.Cheap, cheapFilledCellCount);
		counts.Add(PriceClass.Average, averageFilledCellCount);
		counts.Add(PriceClass.Expensive, expensiveFilledCellCount);
		counts.Add(PriceClass.UltraExpensive, ultraExpensiveFilledCellCount);

		for(int i = 0; i<fillers.Count; i++) {
			var filler = fillers[i];
			var deletable = filler.GetComponent<Deletable>();
			var priceClass = GetPriceClass(deletable.penalty);
			if(!deletables.ContainsKey(priceClass)) {
				deletables[priceClass] = new List<Deletable>();
			}
			deletables[priceClass].Add(deletable);
		}

		// A class is placed only when it has both a nonzero cell target and at least one prefab.
		foreach(var keypair in deletables) {
			var count = counts[keypair.Key];
			if(count > 0 && keypair.Value.Count > 0) {
				PlaceObjects(keypair.Value, count);
			}
		}

		Destroy(this);
	}

	/// <summary>
	/// Works on a copy of objects. Each outer round picks a prefab and tries up to 10 random
	/// cell-aligned spots, keeping the first spot whose cells are all buildable. The loop ends at
	/// count covered cells or after count*10 rounds. total can overshoot: with count 5 and 2x2
	/// objects it ends at 8.
	/// </summary>
	private void PlaceObjects<T>(List<T> objects, int count) where T : Component {
		objects = new List<T>(objects); //copy (we don't want to change the original list)

		var cellArea = GetComponent<CellAligned>();
		int width = cellArea.width;
		int heigth = cellArea.height;
		float cellSize = The.Game.config.cellSize;

		List<T> placed = new List<T>();
		var cellAreasBounds = cellArea.GetCellsAreaBounds();

		int total = 0, iter = 0;
		while(total < count && iter < count*10) {
			iter++;
			// The int overload of Random.Range excludes its upper end, so this picks an unplaced
			// prefab. Once every prefab has been used, Range(0,0) gives 0 and the pick falls back
			// to the placed list.
			int rand = Random.Range(0, objects.Count);
			T prefab;

			if(rand < objects.Count) {
				prefab = objects[rand];
			} else {
				prefab = placed[Random.Range(0, placed.Count)];
			}

			var instance = Pool.Create<GameObject>(prefab.gameObject);
			bool placedThis = false;

			int objectWidth = ObjectWidthInCells(instance);
			int objectHeight = ObjectHeightInCells(instance);

			// This is the last origin that keeps the object inside the area: width 6 with a 2-wide
			// object allows xCell 0 to 4.
			int xMax = width-objectWidth;
			int yMax = heigth-objectHeight;

			const int attempts = 10;
			for(int attempt = 0; !placedThis && attempt<attempts; attempt++) {

				int xCell = Random.Range(0, xMax+1);
				int yCell = Random.Range(0, yMax+1);

				instance.transform.position = cellAreasBounds.min + new Vector3(
					(objectWidth*0.5f + xCell) * cellSize, 0,
					(objectHeight*0.5f + yCell) * cellSize);

				TransformPlus.SetPositionY(instance.transform, The.Game.World.TerrainHeight(instance.transform.position));

				//randomly rotate RandomAreaBlockers
				var blocker = instance.GetComponent<RandomAreaBlocker>();
				if(blocker != null && blocker.allowRotate) {
					instance.transform.Rotate(Vector3.up, Random.Range(0f, 360f), Space.World);
				}

				var cells = new List<Cell>(The.Game.World.GetAffectedCells(instance));

				bool cellOccupied = It.Some(cells, CantBuild);

				//block the cells
				if(!cellOccupied) {
					total += objectWidth*objectHeight;
					foreach(var cell in cells) cell.buildingPlanned = true;
					placedThis = true;
				}
			}
			// A failed instance goes back to the pool. A successful prefab moves to placed, so
			// each prefab is used once before any is repeated.
			if(!placedThis) {
				Pool.Recycle(instance);
			} else {
				if(objects.Remove(prefab)) placed.Add(prefab);
			}
		}	
	}

	private bool CantBuild(Cell cell) {
		return !CanBuild(cell);
	}

	//draws all cells that are inside of the object area
	void OnDrawGizmos() {
		var area = GetComponent<CellAligned>();
		var bounds = area.GetCellsAreaBounds();

		var gameObject = GameObject.Find("Game");
		var config = gameObject.GetComponent<Game>().Config;
		float cellSize = config.cellSize;
		float scanHeight = config.railsSurfaceHeight;



		Gizmos.color = new Color(1, .8f, .3f, 1);

		// Adding half a cell before flooring rounds to the nearest cell index: min.x 2.4 at cell
		// size 1 gives 2.
		var min = new IntPoint(Mathf.FloorToInt((bounds.min.x+cellSize*0.5f) / cellSize), Mathf.FloorToInt((bounds.min.z+cellSize*0.5f) / cellSize));
		var max = new IntPoint(Mathf.FloorToInt((bounds.max.x+cellSize*0.5f) / cellSize), Mathf.FloorToInt((bounds.max.z+cellSize*0.5f) / cellSize));

		for(int y=min.y; y<max.y; y++)
			for(int x=min.x; x<max.x; x++) {
				Gizmos.DrawWireCube( new Vector3(cellSize*x, scanHeight, cellSize*y), new Vector3(cellSize, cellSize, cellSize));
			}


		Gizmos.color = new Color(1,0.5f,0.2f, 0.5f);
		Gizmos.DrawCube( bounds.center, bounds.size);
	}

	/// <summary>
	/// The collider footprint in cells, rounded up: 1.5 units at cell size 1 is 2 cells.
	/// </summary>
	private static int ObjectWidthInCells(GameObject go) {
		return Mathf.CeilToInt( go.GetComponent<Collider>().bounds.size.x / The.Game.Config.cellSize);
	}

	private static int ObjectHeightInCells(GameObject go) {
		return Mathf.CeilToInt( go.GetComponent<Collider>().bounds.size.z / The.Game.Config.cellSize);
	}

	/// <summary>
	/// goOffset shifts from the collider centre to the pivot, and extents puts the collider's
	/// minimum corner on the first cell's corner. The random x offset uses the spare width less
	/// 0.01, and z starts height-1 cells lower. Covered cells get containsRandomAreaObject, not
	/// buildingPlanned.
	/// </summary>
	public static void PlaceObjectInsideCell(int cellX, int cellY, GameObject go) {
		var goBounds = go.GetComponent<Collider>().bounds;
		var goOffset = go.transform.position - goBounds.center;

		int width = ObjectWidthInCells(go);
		int height = ObjectHeightInCells(go);

		float cellSize = The.Game.Config.cellSize;

		Vector3 posLB = The.Game.World.Cells[cellX, cellY].Bounds.min;
		Vector3 posRT = The.Game.World.Cells[cellX+width-1, cellY+height-1].Bounds.max;

		Vector3 randOffset = new Vector3(
			(posRT.x-posLB.x-goBounds.size.x-0.01f)*Random.value, 
			0, 
			-(height-1)*cellSize+(posRT.z-posLB.z-goBounds.size.z-0.01f)*Random.value );

		var pos = posLB + goOffset + goBounds.extents + randOffset;
		pos.y = The.Game.World.TerrainHeight(pos);

		go.transform.position = pos;

		var cells = The.Game.World.GetAffectedCells(go);
		foreach(var cell in cells) {
			//mark the cell as occupied
			cell.containsRandomAreaObject = true;
		}
	}
}
