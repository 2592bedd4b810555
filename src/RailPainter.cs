/*
 * Lets the player paint a rail route cell by cell and then commit it as timed construction.
 * MoveToCell grows or trims the _path list, RebuildAvailableCellsList works out which cells may
 * come next, RebuildPathRails lays a preview Rail on each path cell, and UpdateVisualData
 * recomputes rail and demolition prices from the deletables those previews cover. After each path
 * change UpdateVisualData runs both before and after RebuildPathRails, because UpdateRail reads
 * _countedDeletables and TotalPrice to choose between blueprint and redprint. FinishPath either
 * discards the path or spawns PremadeRails objects and charges the price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Random = UnityEngine.Random;

public class RailPainter
{
	private int _railPrice;
	private int _demolitionPrice;
	private bool _pathClosed;
	/// <summary>
	/// Time at which queued construction ends; each finished path starts no earlier than this and
	/// pushes it forward.
	/// </summary>
	private float _nextRailbuildTime;
	
	private UniqueList<Cell> _affectedCellsWithDeletables = new UniqueList<Cell>();
	/// <summary>
	/// Deletables already included in DemolitionPrice; UpdateRail leaves them out so a new preview
	/// only adds the cost of objects not yet counted.
	/// </summary>
	private UniqueList<Deletable> _countedDeletables = new UniqueList<Deletable>();
	private List<PathElement> _path = new List<PathElement>();
	private UniqueList<Cell> _availableCells = new UniqueList<Cell>();
	private RailPainterUI _ui;

	/// <summary>
	/// The painter is a plain class, so it creates its own GameObject to host the UI component.
	/// </summary>
	public RailPainter()
	{	
		var go = new GameObject("RailPainter");
		_ui = go.AddComponent<RailPainterUI>();
	}
	
	#region Properties
	public UniqueList<Cell> AvailableCells
	{
		get { return _availableCells; }
	}

	public RailPainterUI UI
	{
		get { return _ui; }
	}
	public Cell SourceCell {get; private set;}
	#endregion

	private bool CanBuildRails(Cell cell)
	{
		return cell != null && !cell.buildRestricted && !cell.deep && !cell.high && !cell.OutOfBuildArea;
	}

	/// <summary>
	/// Checks whether a track toward direction fits in cell on top of its existing rails and
	/// paintedMask, limited to the cell's allowed directions. If that combination is not a valid
	/// rail mask, a straight piece (direction plus its opposite) is tried, but only once the path
	/// has more than one cell or the caller passes checkingNotStarted. With shouldBeUnique the
	/// result must differ from the existing mask, so a connection the cell already has returns
	/// false.
	/// </summary>
	private bool CanAddRail(Cell cell, int direction, bool shouldBeUnique, int paintedMask = 0, bool checkingNotStarted=false)
	{
		if ((direction & cell.RailPair.AllowedDirections) == 0)
			return false;
		int mask = cell.RailPair.Mask | paintedMask | direction;
		mask &= cell.RailPair.AllowedDirections;
		bool ret = Rail.IsMaskValid(mask);

		if (!ret)
		{
			if (_path.Count > 1 || checkingNotStarted) 
			{
				mask |= Dir.GetOpposite(direction);
				ret = Rail.IsMaskValid(mask);
			}
		}
		if (ret && shouldBeUnique)
		{
			ret = ret && !(mask == (cell.RailPair.Mask | paintedMask));
		}
		return ret;
	}
	
	private bool CanBuildRails(Cell from, Cell to)
	{
		return CanBuildRails(from, to, 0);
	}

	/// <summary>
	/// Both cells must pass the terrain checks. The first test lets from accept a connection it may
	/// already have, as long as to is empty or gains a new one; the fallback requires from to gain
	/// something and to merely accept it. Either way at least one end gets a new connection.
	/// </summary>
	private bool CanBuildRails(Cell from, Cell to, int paintedMask)
	{
		bool ret = CanBuildRails(from) && CanBuildRails(to);

		if (ret)
		{
			ret = CanAddRail(from, from.DirectionToCell(to), false, paintedMask)
			      && (to.RailPair.Mask == 0 || CanAddRail(to, to.DirectionToCell(from), true, 0, true));

			if (!ret)
			{
				ret = CanAddRail(from, from.DirectionToCell(to), true, paintedMask) &&
				      CanAddRail(to, to.DirectionToCell(from), false, 0, true);
			}
		}
		return ret;
	}

	private bool WillClosePath(Cell from, Cell to)
	{
		return WillClosePath(from, to, 0);
	}

	/// <summary>
	/// True when to accepts the link back to from but gains nothing new from it, that is, the
	/// connection already exists in to.
	/// </summary>
	private bool WillClosePath(Cell from, Cell to, int paintedMask)
	{
		return CanAddRail(to, to.DirectionToCell(from), false) && !CanAddRail(to, to.DirectionToCell(from), true);
	}

	public void RebuildAvailableCellsList()
	{
		int pathCount = _path.Count;
		
		_availableCells.Clear();
		// With no path, the start candidates are cells of existing rails that have at least one
		// neighbour a rail could be built to.
		if (pathCount == 0)
		{
			List<Rail> rails = The.Game.Rails;
			for (int i = 0; i < rails.Count; ++i)
			{
				Rail rail = rails[i];
				foreach (int d in Dir.All)
				{
					Cell sibling = rail.Cell.GetSibling(d);
					if (CanBuildRails(rail.Cell, sibling))
					{
						_availableCells.Add(rail.Cell);
						break;
					}
				}
			}
		}
		else
		{
			PathElement lastElement = _path[pathCount - 1];
			int pathMask = lastElement.rail == null ? 0 : lastElement.rail.Mask;
			Cell lastCell = lastElement.cell;
			int backDirection = pathCount > 1 ? lastCell.DirectionToCell(_path[pathCount - 2].cell) : 0;
			// The path counts as closed when it has at least two cells, the last cell's combined
			// mask is not a crossroad, and either that cell already had rails or the cell straight
			// ahead already has a track pointing back into it. With no cell ahead, the lifted
			// comparison of null with backDirection is false.
			_pathClosed = pathCount > 1 && 
					   !Rail.IsCrossroad(pathMask | lastCell.RailPair.Mask) &&
				(lastElement.cell.RailPair.Mask != 0 || (lastCell.GetSibling(Dir.GetOpposite(backDirection))?.RailPair.Mask & backDirection) == backDirection);
			foreach (int d in Dir.All)
			{
				Cell sibling = lastCell.GetSibling(d);
				// Skips neighbours whose direction would not form a valid mask with the direction
				// back along the path, so the next step cannot make an impossible turn.
				if (backDirection != 0 && !Rail.IsMaskValid(backDirection | d))
				{
					continue;
				}
				if (CanBuildRails(lastCell, sibling, pathMask))
				{
					_availableCells.Add(sibling);
				}
			}
		}
	}

	/// <summary>
	/// Recomputes the preview mask of every path cell from the order of the cells and hands each
	/// one to UpdateRail.
	/// </summary>
	private void RebuildPathRails()
	{
		if (_path.Count == 0)
		{
			return;
		}
		if (_path.Count == 1)
		{
			PathElement first = _path[0];
			// A lone cell gets no preview; only a rail the painter created is destroyed, never one
			// of the cell's own rails.
			if (first.rail != null)
			{
				if (first.rail != first.cell.RailPair.Primary && first.rail != first.cell.RailPair.Secondary)
				{
					first.rail.Destroy();
				}
				first.rail = null;
			}
		}
		else
		{
			Cell cell = _path[0].cell;
			Cell next = _path[1].cell;
			int newMask = 0;
			int mask = cell.DirectionToCell(next);
			int dir, dir0;

			// For the first cell, the part of its existing rails that forms a valid mask with the
			// outgoing direction is kept, splitting a second time if neither half fits; if nothing
			// fits, only the outgoing direction is used.
			Rail.SplitMask(cell.RailPair.Mask, out dir0, out dir, mask);

			if (Rail.IsMaskValid(dir0 | mask))
			{
				newMask = dir0;
			}
			else if (Rail.IsMaskValid(dir | mask))
			{
				newMask = dir;
			}
			else 
			{
				Rail.SplitMask(dir, out dir0, out dir, mask);
				if (Rail.IsMaskValid(dir0 | mask))
				{
					newMask = dir0;
				}
				else if (Rail.IsMaskValid(dir | mask))
				{
					newMask = dir;
				}
			}
			
			UpdateRail(_path[0], newMask | mask);

			// Middle cells join the reverse of the previous step to the next step.
			for (int i = 1; i < _path.Count - 1; ++i)
			{
				PathElement cur = _path[i];
				next = _path[i + 1].cell;
				newMask = Dir.GetOpposite(mask);
				mask = cur.cell.DirectionToCell(next);

				UpdateRail(cur, newMask | mask);
			}

			if (_path.Count > 1)
			{
				PathElement cur = _path[_path.Count - 1];
				newMask = Dir.GetOpposite(mask);
				// If the last cell is empty, or merge2 is already a valid mask, mask still holds
				// the previous step's direction, so newMask | mask is a straight piece running
				// through the cell.
				if (cur.cell.RailPair.Mask != 0)
				{
					int merge1, merge2;
					Rail.SplitMask(cur.cell.RailPair.Mask, out merge1, out merge2);
					if (!Rail.IsMaskValid(merge2))
					{
						if (Rail.IsMaskValid(newMask | merge1))
						{
							mask = merge1;
						}
						else if (Rail.IsMaskValid(newMask | merge2))
						{
							mask = merge2;
						}

						// If the chosen part is not a single direction listed in Dir.All, the
						// reversed parts are tried instead.
						if (Array.IndexOf(Dir.All, mask) == -1)
						{
							Rail.SplitMask(cur.cell.RailPair.Mask, out merge1, out merge2);
							merge1 = Dir.GetOpposite(merge1);
							merge2 = Dir.GetOpposite(merge2);
							if (Rail.IsMaskValid(newMask | merge1))
							{
								mask = merge1;
							}
							else if (Rail.IsMaskValid(newMask | merge2))
							{
								mask = merge2;
							}
							else
							{
								Debug.Log("Crappy rails");
							}
						}
					}
				}
				UpdateRail(cur, newMask | mask);
			}
		}
	}

	/// <summary>
	/// Drops the current preview when its mask changed, or when it is a redprint but TotalPrice has
	/// fallen below the player's money, so that it is rebuilt as a blueprint; the cell's own
	/// Primary and Secondary rails are only released, never destroyed. An existing rail with
	/// exactly this mask is reused; otherwise a new Rail is made.
	/// </summary>
	private void UpdateRail(PathElement pe, int mask)
	{
		if (pe.rail != null && (pe.rail.Mask != mask || (pe.rail.Mode == Rail.VisualMode.Redprint && TotalPrice < The.Game.Money.Value)))
		{
			if (pe.cell.RailPair.Primary != pe.rail && pe.cell.RailPair.Secondary != pe.rail)
			{
				pe.rail.Destroy();
			}
			pe.rail = null;
		}

		if (pe.rail == null)
		{
			if (pe.cell.RailPair.Primary != null && pe.cell.RailPair.Primary.Mask == mask)
			{
				pe.rail = pe.cell.RailPair.Primary;
			}
			else if (pe.cell.RailPair.Secondary != null && pe.cell.RailPair.Secondary.Mask == mask)
			{
				pe.rail = pe.cell.RailPair.Secondary;
			}
			else
			{
				var allDeletables = new UniqueList<Deletable>();
				UniqueList<Cell> affectedCells = PremadeRails.AffectedCells(pe.cell, mask);
				foreach (Cell cell in affectedCells)
				{
					foreach (Deletable deletable in cell.deletables)
					{
						allDeletables.Add(deletable);
					}
				}
				// Adds the penalties of uncounted deletables under the new rail to TotalPrice;
				// e.g. 90 plus two new deletables of 5 each gives 100, and with 100 money the
				// strict comparison yields a redprint. Zen mode always gives a blueprint.
				int total = It.Reduce(It.Except(allDeletables, _countedDeletables), TotalPrice, SumDeletable);
				pe.rail = new Rail(pe.cell, mask, false, 0, (The.ZenMode || total < The.Game.Money.Value) ? Rail.VisualMode.Blueprint : Rail.VisualMode.Redprint);
			}
		}
	}
	
	private int SumDeletable(int total, Deletable deletable)
	{
		return total + deletable.penalty;
	}

	public void StartPath()
	{
		The.Game.GridMeshIsDirty = true;
		UIRoot.instance.cancelPaintingUI.Visible = false;
	}

	public bool MoveToCell(Cell cell, bool newPath = false)
	{
		return MoveToCell(cell, true, 0, newPath);
	}
	
	public bool MoveToCell(Cell cell, float distance)
	{
		return MoveToCell(cell, true, distance);
	}

	/// <summary>
	/// Revisiting a cell already in the path cuts off everything after it, so dragging back undoes
	/// steps; touching the last cell pops nothing but still refreshes.
	/// </summary>
	bool MoveToCell(Cell cell,  bool allowSearch, float distance, bool newPath = false)
	{
		if (_path.Count == 0)
			SourceCell = cell;
	
		for (int i = _path.Count - 1; i >= 0; --i)
		{
			if (_path[i].cell == cell)
			{
				++i;
				while (_path.Count > i)
				{
					PopPath();
				}
				UpdateVisualData();
				RebuildPathRails();
				UpdateVisualData();
				The.Game.GridMeshIsDirty = true;
				return true;
			}
		}

		if (_availableCells.Contains(cell))
		{
			// controlling this so user won't put rails just next to each other
			if (_path.Count > 0)
			{
				int dx = cell.X - It.Last(_path).cell.X;
				int dy = cell.Y - It.Last(_path).cell.Y;
				// distance is compared with the square of 0.3 cell sizes, so callers pass a
				// squared distance; overloads that pass 0 never trigger this rejection.
				if (Mathf.Abs(dx) <= 1 && Mathf.Abs(dy) <= 1 && distance > MathUtils.Sqr(The.Game.config.cellSize * 0.3f))
				{
					return false;
				}
			}
			
			PathElement pathElement = new PathElement();
			pathElement.cell = cell;
			_path.Add(pathElement);
			UpdateVisualData();
			RebuildPathRails();
			UpdateVisualData();
			The.Game.GridMeshIsDirty = true;
			// The second cell starts the building sound and later single steps play PutRail, while
			// steps made by the search below pass allowSearch false and stay silent until one
			// sound at the end.
			if (_path.Count == 2)
				CommonAudio.StartBuilding();
			else if (_path.Count > 2 && allowSearch)
				CommonAudio.PutRail();
			return true;
		}
		// For a cell that is not directly reachable, AStar searches from the last cell, with first
		// steps limited to directions toward the currently available cells.
		if (_path.Count > 0 && !newPath && allowSearch && CanBuildRails(cell) && !_pathClosed)
		{
			Cell start = It.Last(_path).cell;
			var dirs = new UniqueList<int>();
			foreach(Cell c in _availableCells)
			{
				dirs.Add(Dir.FromDelta(c.X - start.X, c.Y - start.Y));
			}
			List<int> directions = AStar.Find(new IntPoint(start.X, start.Y), new IntPoint(cell.X, cell.Y), CellPassable, 0, false, dirs);
			bool success = false;
			int distanceSqr = (cell.X - start.X) * (cell.X - start.X) + (cell.Y - start.Y) * (cell.Y - start.Y); 
			// The route is used only if its length squared is at most the straight distance
			// squared plus 16; e.g. a target three cells away in a line allows up to five steps.
			// Each step goes through MoveToCell with search disabled, stops at the first refused
			// cell, and refreshes the available cells so the next step is checked against them.
			// The branch returns true even if no step was taken.
			if(distanceSqr + 16 >= directions.Count * directions.Count) foreach(int d in directions)
			{
				start = start.GetSibling(d);
				if (start == null || !MoveToCell(start, false, 0))
					break;
				success = true;
				RebuildAvailableCellsList();
			}
			if (success) 
				CommonAudio.PutRail();
			UpdateVisualData();
			return true;
		}
		UpdateVisualData();
		return false;
	}
	
	/// <summary>
	/// AStar callback: a move is passable when the cell exists and its neighbour in dir can take
	/// rails.
	/// </summary>
	private bool CellPassable(int x, int y, int dir)
	{
		Cell cell = The.Game.World.GetCell(x, y);
		return cell != null && CanBuildRails(cell.GetSibling(dir));
	}
	
	public void FinishPath()
	{
		if (_path.Count == 1)
		{
			PopPath();
			UpdateVisualData();
			return;
		}
		bool emptyPath = true;
		foreach (PathElement elt in _path)
		{
			// A path whose previews only repeat connections the cells already have builds nothing
			// and is discarded.
			if (elt.rail != null && (elt.rail.Mask | elt.cell.RailPair.Mask) != elt.cell.RailPair.Mask)
			{
				emptyPath = false;
				break;
			}
		}
		if (emptyPath)
		{
			while (_path.Count > 0)
			{
				PopPath();
			}
			UpdateVisualData();
			return;
		}
		if (The.ZenMode || TotalPrice < The.Game.Money.Value)
		{
			if (_path.Count > 0)
			{
				SteamStats.RailTilesBuilt(_path.Count);
				PathElement lastElt = null;
				var first = It.First(_path);
				// Endpoint masks are merged with existing rails before any popping, while the
				// preview rails are still in place.
				int firstMask = MergeRails(first.cell, first.rail.Mask);
				var last = It.Last(_path);
				int lastMask = MergeRails(last.cell, last.rail.Mask);
				// Construction starts at the later of now and the end of the previously queued
				// path, and this path reserves half a second per cell.
				_nextRailbuildTime = Mathf.Max(The.Game.LevelTime, _nextRailbuildTime);
				float time = _nextRailbuildTime;
				_nextRailbuildTime += 0.5f * _path.Count;
				// Elements are popped from the end, so the last cell takes lastMask and the final
				// one popped, the first cell, takes firstMask; only these two set
				// RemoveOtherRails. BuildDelay uses the count still left, so with three cells and
				// start T the last gets T+1, the middle T+0.5 and the first T.
				while (_path.Count > 0)
				{
					lastElt = PopPath();
					int mask = lastElt.rail.Mask;
					bool replaced = false;
					if (lastMask != 0)
					{
						mask = lastMask;
						replaced = true;
						lastMask = 0;
					}
					else if(_path.Count == 0)
					{
						mask = firstMask;
						replaced = true;
					}
						
					// A PremadeRails object is spawned only when the mask adds something the cell
					// does not already have.
					if ((mask & lastElt.cell.RailPair.Mask) != mask)
					{
						PremadeRails rails = new GameObject("PaintedRails").AddComponent<PremadeRails>();
						rails.madeByUser = true;
						rails.Mask = mask;
						rails.gameObject.transform.position = lastElt.cell.Bounds.center;
						rails.BuildDelay = time + 0.5f * _path.Count;
						rails.RemoveOtherRails = replaced;
					}
				}

				// TotalPrice and DemolitionPrice still hold the values from before popping,
				// because UpdateVisualData only runs after this.
				if (!The.ZenMode)
				{
					The.Game.Money.Change(-TotalPrice, lastElt == null ? Vector3.zero : last.cell.Bounds.center);
				}
				if (The.Game.ObjectsDestroyed != null)
				{
					The.Game.ObjectsDestroyed(DemolitionPrice);
				}
				CommonAudio.BuildSuccessful();
			}
			else
			{
				while (_path.Count > 0)
				{
					PopPath();
				}
				CommonAudio.BuildFailed();
			}
		}
		else
		{
			while (_path.Count > 0)
			{
				PopPath();
			}
			CommonAudio.BuildFailed();
		}
		UpdateVisualData();
	}

	public void CancelPath()
	{
		while (_path.Count > 0)
		{
			PopPath();
		}
		UpdateVisualData();
		UIRoot.instance.cancelPaintingUI.Visible = false;
	}

	/// <summary>
	/// Combines the cell's existing rails with newMask. If the cell already had other tracks and
	/// the sum is not a crossroad, the existing part not shared with newMask is followed to its
	/// neighbour: with no neighbour only the existing rails are kept, and if the neighbour has no
	/// track pointing back the new mask alone replaces them; otherwise the full union is kept.
	/// </summary>
	private int MergeRails(Cell cell, int newMask)
	{
		int newTrackMask = cell.RailPair.Mask | newMask;
		int result = newTrackMask;
		if (newTrackMask != newMask && !Rail.IsCrossroad(newTrackMask))
		{
			int commonMask = cell.RailPair.Mask & newMask;
			int extraMask = cell.RailPair.Mask & ~commonMask;

			Cell prevCell = cell.GetSibling(extraMask);
			if (prevCell == null)
			{
				result = cell.RailPair.Mask;
			}
			else if ((prevCell.RailPair.Mask & Dir.GetOpposite(extraMask)) == 0)
			{
				result = newMask;
			}
		}
		return result;
	}

	private bool PathContains(Cell cell)
	{
		for (int i = _path.Count - 1; i >= 0; --i)
		{
			if (_path[i].cell == cell)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A path cell with its preview rail; rail is null until RebuildPathRails runs and may be one
	/// of the cell's own rails.
	/// </summary>
	class PathElement
	{
		public Cell cell;
		public Rail rail;
	}

	/// <summary>
	/// Removes the last element, destroying its rail only if the painter created it, and returns
	/// the element so FinishPath can read it.
	/// </summary>
	PathElement PopPath()
	{
		var railPath = _path[_path.Count - 1];
		if (railPath.rail != null && railPath.rail != railPath.cell.RailPair.Primary && railPath.rail != railPath.cell.RailPair.Secondary)
		{
			railPath.rail.Destroy();
		}
		_path.RemoveAt(_path.Count - 1);
		return railPath;
	}

	/// <summary>
	/// Checks that direction fits cell with buildedMask, that the neighbour that way can take
	/// rails, and that the neighbour is empty or accepts the link either alone or as a straight
	/// piece that adds something new.
	/// </summary>
	private bool ValidRails(Cell cell, int buildedMask, int direction)
	{
		int mask = cell.RailPair.Mask | buildedMask;
		if (!Rail.IsMaskValid(mask | direction))
			return false;
		cell = cell.GetSibling(direction); direction = Dir.GetOpposite(direction);
		if (cell == null)
			return false;
		if (!CanBuildRails(cell))
			return false;
		mask = cell.RailPair.Mask;
		if (mask == 0) 
			return true;
		int mask1 = mask | direction;
		bool valid1 = Rail.IsMaskValid(mask1);
		direction |= Dir.GetOpposite(direction);
		int mask2 = mask | direction;
		bool valid2 = Rail.IsMaskValid(mask2) && ((mask2 | mask) != mask);
		return valid1 || valid2;
	}
	
	#region Price and Demolition
	/// <summary>
	/// Rail price is railCost per link between consecutive cells, so 4 cells at cost 10 give 30 and
	/// 0 or 1 cells give 0. Deletables go into UniqueLists, so an object under several path cells
	/// is charged once.
	/// </summary>
	private void UpdateVisualData()
	{
		_affectedCellsWithDeletables.Clear();
		foreach (PathElement elt in _path)
		{
			if (elt.cell != null && elt.rail != null)
			{
				UniqueList<Cell> cells = PremadeRails.AffectedCells(elt.cell, elt.rail.Mask);
				foreach (Cell cell in cells)
				{
					if (cell.deletables.Count > 0)
					{
						_affectedCellsWithDeletables.Add(cell);
					}
				}
			}
		}
		_railPrice = (int)(The.Game.Config.railCost * Mathf.Max(0, _path.Count - 1));
		_demolitionPrice = 0;
		_countedDeletables.Clear();
		foreach (Cell cell in _affectedCellsWithDeletables)
		{
			foreach (Deletable deletable in cell.deletables)
			{
				_countedDeletables.Add(deletable);
			}
		}
		foreach (Deletable deletable in _countedDeletables)
		{
			_demolitionPrice += deletable.penalty;
		}
	}
	#endregion

	public IList<Cell> PathCells
	{
		get
		{
			return It.Map(It.Slice(_path, 1, -1), GetPathElementCell);
		}
	}

	/// <summary>
	/// Commits the path, readies the painter for the next one, then raises RailPainted if it has
	/// subscribers.
	/// </summary>
	public void Approve()
	{
		FinishPath();
		StartPath();
		if (The.Game.RailPainted != null)
		{
			The.Game.RailPainted();
		}
	}

	private Cell GetPathElementCell(PathElement elt)
	{
		return elt.cell;
	}

	#region Properties
	public int RailPrice
	{
		get { return _railPrice; }
	}

	public int DemolitionPrice
	{
		get { return _demolitionPrice; }
	}

	public int TotalPrice
	{
		get { return RailPrice + DemolitionPrice; }
	}

	public UniqueList<Cell> AffectedCellsWithDeletables
	{
		get { return _affectedCellsWithDeletables; }
	}

	public bool PathClosed
	{
		// _pathClosed is only recomputed for a non-empty path and is not cleared when the path
		// empties, hence the count check.
		get { return _path.Count > 0 && _pathClosed; }
	}

	public Vector3 PathClosedMarkerPosition
	{
		// Needs a non-empty path.
		get { return It.Last(_path).cell.Bounds.center; }
	}
	#endregion
}
