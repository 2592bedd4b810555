/*
 * Holds one step of travel through a cell: the trajectory spline, the cell, the neighbours it
 * comes from and leads to, and the rail used. GetReversed swaps the two neighbours and reverses
 * the spline, keeping the same cell and rail.
 */
using UnityEngine;

public class CellPath
{

	private BSpline _trajectory;
	private Cell _cell;
	private Cell _nextCell;
	private Cell _prevCell;
	private Rail _rail;

	public CellPath(BSpline trajectory, Cell cell, Cell nextCell, Cell prevCell, Rail rail)
	{
		_trajectory = trajectory;
		_cell = cell;
		_nextCell = nextCell;
		_prevCell = prevCell;
		_rail = rail;
	}

	public BSpline Trajectory {
		get {
			return _trajectory;
		}
	}

	public Cell Cell {
		get {
			return _cell;
		}
	}

	public Cell NextCell {
		get {
			return _nextCell;
		}
	}

	public Cell PrevCell {
		get {
			return _prevCell;
		}
	}

	public Rail Rail {
		get {
			return _rail;
		}
	}

	/// <summary>
	/// The next cell looks up its own path as entered from this cell, and gives null when no rail
	/// continues.
	/// </summary>
	public CellPath GetNext()
	{
		return NextCell.GetPath(this.Cell);
	}

	public CellPath GetReversed()
	{
		// NOTE: here we pass NextCell as prev and PrevCell as next.
		return new CellPath(Trajectory.GetReversed(), this.Cell, PrevCell, NextCell, this.Rail);
	}
}
