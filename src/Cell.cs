/*
 * Holds the per-cell state of the world grid: terrain flags, placement restrictions, city
 * investment, deletables, the owning city object and a RailPair created with the cell. Neighbour
 * lookups map Dir values to x/y offsets, with y growing toward Up, and resolve them through
 * The.Game.World.GetCell, so missing neighbours are simply left out. GetPath turns the rail
 * entered from a given neighbour into a CellPath. BreakRails clears rails and spawns craters on a
 * cell and, when recursive, on its neighbours.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cell
{
	public bool deep;
	public bool high;

	public bool buildRestricted;
	public bool deleteRestricted;
	public bool buildingPlanned;
	public bool containsRandomAreaObject;
	public bool disableTrainEffects;

	public float cityInvestitions;

	public UniqueList<Deletable> deletables = new UniqueList<Deletable>();

	private Bounds _bounds;
	private int _x;
	private int _y;
	private bool _outOfBuildArea;
	private RailPair _railPair;
	private CityObject _city;

	/// <summary>
	/// The constructor requires The.Game.CameraLimiter to exist. A cell whose centre lies outside
	/// the limiter's box, taken from its position and scale and grown by 100 in height, is marked
	/// as out of the build area.
	/// </summary>
	public Cell(Bounds bounds, int x, int y)
	{
		_bounds = bounds;
		_x = x;
		_y = y;
		_railPair = new RailPair(this);
		CameraLimiter limiter = The.Game.CameraLimiter;
		Bounds limiterBounds = new Bounds(limiter.transform.position, limiter.transform.localScale);
		limiterBounds.Expand(Vector3.up * 100);
		_outOfBuildArea = !limiterBounds.Contains(bounds.center);
	}

	public Bounds Bounds {
		get {
			return _bounds;
		}
	}

	public int X {
		get {
			return _x;
		}
	}

	public int Y {
		get {
			return _y;
		}
	}

	public bool OutOfBuildArea {
		get {
			return _outOfBuildArea;
		}
	}

	public RailPair RailPair {
		get {
			return _railPair;
		}
	}

	/// <summary>
	/// Only the signs of the grid offsets are compared. Any cell above and to the left gives UpLeft
	/// regardless of distance, and the cell itself gives Center.
	/// </summary>
	public int DirectionToCell(Cell other) {
		int dx = other.X - X;
		int dy = other.Y - Y;
		if (dy > 0) {
			if (dx < 0)
				return Dir.UpLeft;
			if (dx == 0)
				return Dir.Up;
			else
				return Dir.UpRight;
		}
		else if (dy == 0) {
			if (dx < 0)
				return Dir.Left;
			if (dx == 0)
				return Dir.Center;
			else
				return Dir.Right;
		}
		else {
			if (dx < 0)
				return Dir.DownLeft;
			if (dx == 0)
				return Dir.Down;
			else
				return Dir.DownRight;
		}
	}

	/// <summary>
	/// Values other than the nine single directions return null without a world lookup.
	/// </summary>
	public Cell GetSibling(int direction)
	{
		int dx = 0;
		int dy = 0;
		switch(direction)
		{
			case Dir.Center: break;
			case Dir.Up: dy = 1; break;
			case Dir.UpRight: dy = 1; dx = 1; break;
			case Dir.Right: dx = 1; break;
			case Dir.DownRight: dy = -1; dx = 1; break;
			case Dir.Down: dy = -1; break;
			case Dir.DownLeft: dy = -1; dx = -1; break;
			case Dir.Left: dx = -1; break;
			case Dir.UpLeft: dy = 1; dx = -1; break;
			default: return null;
		}
		dx += X;
		dy += Y;
		return The.Game.World.GetCell(dx, dy);
	}

	public List<Cell> AllSiblings
	{
		get {
			List<Cell> siblings = new List<Cell>();
			int dir = Dir.Up;
			for (int i = 0; i < 8; i++)
			{
				Cell cell = GetSibling(dir);
				if (cell != null) siblings.Add(cell);
				dir = Dir.RotateRight(dir);
			}
			return siblings;
		}
	}

	/// <summary>
	/// The sequence is lazy, so each enumeration queries the world again.
	/// </summary>
	public IEnumerable<Cell> SideSiblings
	{
		get {
			int dir = Dir.Up;
			for (int i = 0; i < 4; i++)
			{
				Cell sibl = GetSibling(dir);
				if (sibl != null)
					yield return sibl;
				dir = Dir.RotateRight(dir, 2);
			}
		}
	}

	/// <summary>
	/// The rail is found by the direction of prevCell, and its mask without that bit is the exit
	/// direction. The spline is used as stored when the entry bit is lower than the exit bit and
	/// reversed otherwise. The method returns null when no rail connects to prevCell.
	/// </summary>
	public CellPath GetPath(Cell prevCell)
	{
		int dir = DirectionToCell(prevCell);
		Rail rail = RailPair.Find(dir);
		if (rail == null)
			return null;
		int otherDir = rail.Mask & ~dir;
		BSpline res = (dir < otherDir) ? rail : rail.GetReversed();
		return new CellPath(res, this, GetSibling(otherDir), prevCell, rail);
	}

	public CityObject City {
		get {
			return _city;
		}
		// A city cannot be overwritten by another one; it must first be cleared with null.
		set {
			if (_city != null && value != null)
				return;
			_city = value;
		}
	}

	public Depot Depot {
		get {
			return City != null ? City.GetComponent<Depot>() : null;
		}
	}

	public void BreakRails(bool recursive = true, bool forceCraters = false)
	{
		// Cells with an auto-recreate mask are never broken. Other cells lose their rails and get
		// a crater sunk 0.2 below their centre with a random spin. forceCraters places a crater
		// even on a cell without rails.
		if (RailPair.AutoRecreateMask == 0 && (RailPair.Mask != 0 || forceCraters))
		{
			RailPair.Mask = 0;
			GameObject crater = Pool.Create<GameObject>(ResourceRefs.instance.crater);
			crater.transform.position = Bounds.center - Vector3.up * 0.2f;
			crater.transform.eulerAngles = new Vector3(-90, Random.Range(0, 360), 0);
		}
		// Only the outer call fires RailBroken, flags the grid mesh for rebuilding and breaks the
		// neighbours non-recursively, so the spread stops after one ring.
		if (recursive)
		{
			if (The.Game.RailBroken != null)
				The.Game.RailBroken();
			The.Game.GridMeshIsDirty = true;
			List<Cell> siblings = AllSiblings;
			for (int i = 0; i < siblings.Count; i++)
			{
				Cell cell = siblings[i];
				cell.BreakRails(false, forceCraters);
			}
		}
	}
}
