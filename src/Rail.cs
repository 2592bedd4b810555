/*
 * Models one rail piece in a grid cell as a spline from its first end, through the cell centre, to
 * its second end. It also owns the pooled scene objects that show it: a roadway prefab and
 * optional direction and used arrows. The mask holds the rail's two end bits, and its position in
 * masks selects the roadway, arrow, used-arrow and static-rail assets. Constant rails join the
 * game's rail list, blueprint and redprint previews do not, and simulated rails create no roadway.
 * Static helpers test, classify and split masks.
 */
using System;
using UnityEngine;

public class Rail : BSpline
{
	public enum VisualMode
	{
		Constant = 0x0,
		Blueprint = 0x1,
		Redprint = 0x2
	}

	/// <summary>
	/// The side of the cell a rail end touches, as one bit of a rail mask.
	/// </summary>
	public const int NorthRail = Dir.North;
	public const int NorthEastRail = Dir.UpRight;
	public const int EastRail = Dir.East;
	public const int SouthEastRail = Dir.DownRight;
	public const int SouthRail = Dir.South;
	public const int SouthWestRail = Dir.DownLeft;
	public const int WestRail = Dir.West;
	public const int NorthWestRail = Dir.UpLeft;

	private bool _used;

	private Cell _cell;

	private int _mask;

	private VisualMode _visualMode;

	private bool _simulate;

	private GameObject _railRoadway;

	private GameObject _arrow;

	private GameObject _usedArrow;

	/// <summary>
	/// Two-end masks in asset order; a mask's index here selects its entry in each resource array,
	/// so those arrays must follow this order. When the roadway array has more than 12 entries,
	/// index + 12 is the wire-only variant: masks[7] uses rails[7] or rails[19].
	/// </summary>
	private static readonly int[] masks = new int[12]
	{
		NorthRail | SouthEastRail,
		NorthRail | SouthRail,
		NorthEastRail | SouthRail,
		NorthRail | SouthWestRail,
		NorthEastRail | SouthWestRail,
		EastRail | SouthWestRail,
		NorthEastRail | WestRail,
		EastRail | WestRail,
		SouthEastRail | WestRail,
		EastRail | NorthWestRail,
		SouthEastRail | NorthWestRail,
		SouthRail | NorthWestRail
	};

	/// <summary>
	/// Shapes that IsMaskValid accepts, each written with its lowest end shifted down to bit 1.
	/// </summary>
	private static readonly int[] VALID_RAILS = new int[13]
	{
		1 + 16,
		1 + 8,
		1 + 32,
		1 + 8 + 16,
		1 + 16 + 32,
		1 + 8 + 32,
		1 + 2 + 16,
		128 + 1 + 16,
		1 + 2 + 32,
		1 + 4 + 32,
		1 + 8 + 128,
		1 + 8 + 64,
		1 + 4 + 16 + 64
	};

	public bool Arrow
	{
		get
		{
			return _arrow != null;
		}
		set
		{
			// Arrows exist only for constant rails. Asking for one on a preview rail, or setting
			// false, recycles any existing arrow.
			if (value && _visualMode == VisualMode.Constant)
			{
				CreateArrow();
			}
			else
			{
				DestroyArrow();
			}
		}
	}

	public VisualMode Mode => _visualMode;

	public bool ArrowUsed
	{
		get
		{
			if (_used)
			{
				return _arrow != null;
			}
			return false;
		}
	}

	public bool Used
	{
		get
		{
			return _used;
		}
		set
		{
			_used = value;
			// Used swaps which arrow renders, but only while a direction arrow exists. The used
			// arrow is created on first need and is then only hidden, not recycled, until Destroy.
			if (value)
			{
				if (_arrow != null)
				{
					HideArrow();
					ShowUsedArrow();
				}
			}
			else if (_arrow != null)
			{
				HideUsedArrow();
				ShowArrow();
			}
		}
	}

	public Cell Cell => _cell;

	public int Mask => _mask;

	public bool Built
	{
		get
		{
			// Simulated rails count as built at once. A roadway without a RailBuilder also counts
			// as built, and having no roadway counts as not built.
			if (_simulate)
			{
				return true;
			}
			if (_railRoadway == null)
			{
				return false;
			}
			RailBuilder builder = _railRoadway.GetComponent<RailBuilder>();
			if (builder != null)
			{
				return builder.Built;
			}
			return true;
		}
	}

	public Rail(Cell cell, int railMask, bool simulate, float buildTime = 0f, VisualMode visualMode = VisualMode.Constant)
		: base(RailPoint(cell, railMask, start: true), cell.Bounds.center, RailPoint(cell, railMask, start: false))
	{
		_mask = railMask;
		_cell = cell;
		_visualMode = visualMode;
		_simulate = simulate;
		if (visualMode == VisualMode.Constant)
		{
			// Only constant rails join the list, yet Destroy removes the rail from it in every
			// mode.
			The.Game.Rails.Add(this);
		}
		if (!simulate)
		{
			// A pair mask with more than two ends means the cell holds two rails. Both then use
			// the wire-only roadway, and the other rail is rebuilt here.
			bool fullRoadway = IsSimple(cell.RailPair.Mask);
			if (!fullRoadway)
			{
				if (cell.RailPair.Primary != null && cell.RailPair.Primary.Mask != railMask)
				{
					cell.RailPair.Primary.RecreateRoadwayAsAlternative();
				}
				if (cell.RailPair.Secondary != null && cell.RailPair.Secondary.Mask != railMask)
				{
					cell.RailPair.Secondary.RecreateRoadwayAsAlternative();
				}
			}
			// Straight east-west and north-south rails on cells whose X and Y have equal parity
			// also get the wire-only roadway.
			if (fullRoadway && (railMask == (EastRail | WestRail) || railMask == (NorthRail | SouthRail)) && ((cell.X % 2 == 0 && cell.Y % 2 == 0) || (cell.X % 2 == 1 && cell.Y % 2 == 1)))
			{
				// For example, cells (2, 4) and (3, 5) get wires only, while cell (2, 3) keeps the
				// full roadway.
				fullRoadway = false;
			}
			CreateRoadway(buildTime, !fullRoadway);
		}
	}

	public void Destroy()
	{
		// Each helper checks for null, so a rail without a roadway or arrows can still be
		// destroyed.
		The.Game.Rails.Remove(this);
		DestroyRoadway();
		DestroyArrow();
		DestroyUsedArrow();
	}

	public void RecreateRoadwayAsAlternative()
	{
		// Has no effect unless the roadway array holds wire-only variants.
		if (AlternativeRailsSupported)
		{
			DestroyRoadway();
			CreateRoadway(0f, onlyWires: true);
		}
	}

	private bool AlternativeRailsSupported => masks.Length < ResourceRefs.instance.rails.Length;

	public void ReplaceMode(GameObject gameObject)
	{
		// The given object becomes the roadway, and DestroyRoadway later recycles it to the pool
		// like a roadway the rail created itself.
		DestroyRoadway();
		_railRoadway = gameObject;
	}

	private void CreateRoadway(float buildTime, bool onlyWires)
	{
		GameObject[] prefabs = ResourceRefs.instance.rails;
		if (_visualMode == VisualMode.Blueprint)
		{
			prefabs = ResourceRefs.instance.railsBluePrint;
		}
		else if (_visualMode == VisualMode.Redprint)
		{
			prefabs = ResourceRefs.instance.railsRedPrint;
		}
		// Preview arrays never get the wire-only offset, so they need only the 12 base entries.
		int index = Array.IndexOf(masks, Mask);
		if (onlyWires && AlternativeRailsSupported && prefabs == ResourceRefs.instance.rails)
		{
			index += masks.Length;
		}
		_railRoadway = Pool.Create(prefabs[index]);
		if (_railRoadway != null)
		{
			// The roadway sits 0.2 below the cell centre, and the arrows sit 0.2 above it.
			_railRoadway.transform.position = Cell.Bounds.center - Vector3.up * 0.2f;
			RailBuilder builder = _railRoadway.GetComponent<RailBuilder>();
			if (builder != null)
			{
				builder.buildTime = buildTime;
				// Static rails are set only for constant rails and use the same index, including
				// the wire-only offset.
				builder.staticRails = ((_visualMode == VisualMode.Constant) ? ResourceRefs.instance.staticRails[index] : null);
				builder.rail = this;
			}
		}
	}

	private void DestroyRoadway()
	{
		if (_railRoadway != null)
		{
			Pool.Recycle(_railRoadway);
			_railRoadway = null;
		}
	}

	private void CreateArrow()
	{
		if (_arrow == null)
		{
			_arrow = Pool.Create(ResourceRefs.instance.arrows[Array.IndexOf(masks, Mask)]);
			_arrow.transform.position = Cell.Bounds.center + Vector3.up * 0.2f;
		}
		ShowArrow();
	}

	private void ShowArrow()
	{
		if (_arrow != null)
		{
			EnableRenderer(_arrow, enable: true);
		}
	}

	private void HideArrow()
	{
		if (_arrow != null)
		{
			EnableRenderer(_arrow, enable: false);
		}
	}

	private void DestroyArrow()
	{
		if (_arrow != null)
		{
			Pool.Recycle(_arrow);
			_arrow = null;
		}
	}

	private void ShowUsedArrow()
	{
		if (_usedArrow == null)
		{
			_usedArrow = Pool.Create(ResourceRefs.instance.usedArrows[Array.IndexOf(masks, Mask)]);
			_usedArrow.transform.position = Cell.Bounds.center + Vector3.up * 0.2f;
		}
		EnableRenderer(_usedArrow, enable: true);
	}

	private void HideUsedArrow()
	{
		if (_usedArrow != null)
		{
			EnableRenderer(_usedArrow, enable: false);
		}
	}

	private void DestroyUsedArrow()
	{
		if (_usedArrow != null)
		{
			Pool.Recycle(_usedArrow);
			_usedArrow = null;
		}
	}

	/// <summary>
	/// Switches only the object's own renderer or, if it has none, those of its direct children.
	/// Deeper descendants are left untouched.
	/// </summary>
	private static void EnableRenderer(GameObject go, bool enable)
	{
		if (go.GetComponent<Renderer>() != null)
		{
			go.GetComponent<Renderer>().enabled = enable;
			return;
		}
		foreach (Transform child in go.transform)
		{
			if (child.GetComponent<Renderer>() != null)
			{
				child.GetComponent<Renderer>().enabled = enable;
			}
		}
	}

	/// <summary>
	/// True only when every direct-child renderer is enabled. An object with no renderers reports
	/// true.
	/// </summary>
	private static bool RendererEnabled(GameObject go)
	{
		if (go.GetComponent<Renderer>() != null)
		{
			return go.GetComponent<Renderer>().enabled;
		}
		bool enabled = true;
		foreach (Transform child in go.transform)
		{
			if (child.GetComponent<Renderer>() != null)
			{
				enabled = enabled && child.GetComponent<Renderer>().enabled;
			}
		}
		return enabled;
	}

	private static Vector3 RailPoint(Cell cell, int railMask, bool start)
	{
		for (int i = 0; i < 8; i++)
		{
			// The start point comes from the lowest set bit and the end point from the highest,
			// scanned from opposite sides. An empty mask gives Vector3.zero for both.
			int end = 1 << (start ? i : 7 - i);
			if ((railMask & end) != 0)
			{
				float xPart = 0.5f;
				float zPart = 0.5f;
				if ((end & (NorthWestRail | NorthRail | NorthEastRail)) != 0)
				{
					zPart = 1f;
				}
				else if ((end & (SouthEastRail | SouthRail | SouthWestRail)) != 0)
				{
					zPart = 0f;
				}
				if ((end & (SouthWestRail | WestRail | NorthWestRail)) != 0)
				{
					xPart = 0f;
				}
				else if ((end & (NorthEastRail | EastRail | SouthEastRail)) != 0)
				{
					xPart = 1f;
				}
				// Ends lie on the top face of the cell bounds, at zero, half or full size along x
				// and z.
				return cell.Bounds.min + new Vector3(cell.Bounds.size.x * xPart, cell.Bounds.size.y, cell.Bounds.size.z * zPart);
			}
		}
		return Vector3.zero;
	}

	public static bool IsMaskValid(int mask)
	{
		// Zero and negative masks fail. Others are shifted down until bit 1 is set, then looked
		// up; for example, 2 + 32 shifts to 1 + 16, which is the first entry.
		if (mask > 0)
		{
			while ((mask & 1) == 0)
			{
				mask >>= 1;
			}
			for (int i = 0; i < VALID_RAILS.Length; i++)
			{
				if (mask == VALID_RAILS[i])
				{
					return true;
				}
			}
		}
		return false;
	}

	public static bool IsCrossroad(int mask)
	{
		// True for exactly two mask values.
		if (mask != 85)
		{
			return mask == 170;
		}
		return true;
	}

	public static void SplitMask(int mask, out int partA, out int partB, int invalidA = 0)
	{
		// partA becomes the lowest set bit that is not invalidA, and partB gets the rest. Mask 18
		// gives 2 and 16, or 16 and 2 when invalidA is 2. The mask needs a set bit other than
		// invalidA, or this loop never ends.
		partA = 1;
		while ((partA & mask) == 0 || partA == invalidA)
		{
			partA <<= 1;
		}
		partB = mask & ~partA;
	}

	public static bool IsSimple(int mask)
	{
		// Counts the set bits; a simple mask has exactly two ends.
		int bits = 0;
		while (mask != 0)
		{
			bits += (mask & 1);
			mask >>= 1;
		}
		return bits == 2;
	}
}
