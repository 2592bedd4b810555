/*
 * Lays out a rail bridge over the rectangle of cells given by the sibling CellAligned component.
 * Awake runs Build in plan mode, which only marks the covered cells, plus one cell beyond each
 * short end, as buildingPlanned. Build in full mode instantiates section prefabs, locks the
 * covered cells, forces straight rails along the long axis and adds self-recreating painted rails
 * at both ends. In zen mode a bridge with a DelayedObject waits for the full build: Start shows a
 * BridgeUI icon instead, and Spawn builds the bridge and removes the icon. Spawn is public and is
 * also called from FixedUpdate once the delayed object can spawn.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(CellAligned))]
[AddComponentMenu("RV3D/Objects/Bridge")]
public class Bridge : MonoBehaviour
{

	public List<GameObject> startSections;
	public List<GameObject> repeatSections;
	public bool disableTrainEffects;

	private bool _spawned;
	private BridgeUI _bridgeUI;

	void Awake()
	{
		Build(true);
	}

	void Start()
	{
		// The full build happens at once unless zen mode is on and a DelayedObject is attached. In
		// that case only the icon is created, and building waits for Spawn.
		if (!The.ZenMode || GetComponent<DelayedObject>() == null)
			Build(false);
		else
		{
			GameObject obj = Instantiate(UIRoot.instance.bridgeUiPrefab.gameObject);
			_bridgeUI = obj.GetComponent<BridgeUI>();
			_bridgeUI.transform.SetParent(UIRoot.instance.iconsLayer, false);
			_bridgeUI.Bridge = this;
		}
	}

	void FixedUpdate()
	{
		// _spawned stops Spawn from running again on later physics steps.
		if (The.ZenMode && !_spawned)
		{
			DelayedObject delayedObject = GetComponent<DelayedObject>();
			if (delayedObject != null)
				if (delayedObject.CanSpawn)
					Spawn();
		}
	}

	/// <summary>
	/// When plan is true, the method only reserves cells; when false, it instantiates models and
	/// configures rails. The long axis is the larger of width and height, so a square footprint
	/// counts as vertical. Example: width 5, height 2 and two start sections give maxSize 5,
	/// minSize 2 and intersecOffset 3. k 0 and 1 use start sections 0 and 1, k 2 uses repeat
	/// section 0, and k 3 and 4 use start sections 1 and 0 turned 180 degrees to mirror the far
	/// end.
	/// </summary>
	void Build(bool plan)
	{
		CellAligned cellAligned = GetComponent<CellAligned>();

		bool isHorizontal = cellAligned.width > cellAligned.height;
		int maxSize = isHorizontal ? cellAligned.width : cellAligned.height;
		int minSize = isHorizontal ? cellAligned.height : cellAligned.width;

		int startCnt = startSections.Count;
		int intersecOffset = maxSize - startCnt;

		float cellSize = The.Game.Config.cellSize;
		int mask = isHorizontal ? (Dir.Left | Dir.Right) : (Dir.Up | Dir.Down);

		// This offset shifts from the object's position, the footprint centre, to the centre of
		// the first cell. For width 3 and cellSize 2, it is 2 along x.
		Vector3 boundsCorrection = new Vector3((cellAligned.width - 1) * 0.5f * cellSize, 0f, (cellAligned.height - 1) * 0.5f * cellSize);
		for (int k = 0; k < maxSize; k++)
		{
			for (int j = 0; j < minSize; j++)
			{
				Vector3 objPos = isHorizontal ? new Vector3(k * cellSize, 0, j * cellSize) : new Vector3(j * cellSize, 0, k * cellSize);

				objPos += gameObject.transform.position - boundsCorrection;
				// Cell lookup and section placement use the rails surface height, not the object's
				// own height.
				objPos.y = The.Game.config.railsSurfaceHeight;

				Cell trackCell = The.Game.World.GetCellAtPoint(objPos);

				if (!plan)
				{
					GameObject obj = null;
					if (k < startCnt)
						obj = Instantiate(startSections[k]);
					else if (k >= intersecOffset)
					{
						int index = k - intersecOffset;
						obj = Instantiate(startSections[startCnt - index - 1]);
						obj.transform.Rotate(Vector3.up, 180);
					}
					else // middle part
					{
						// With no repeat sections, middle cells get no model but are still
						// configured as bridge cells below.
						if (repeatSections.Count > 0)
							obj = Instantiate(repeatSections[(k - startCnt) % repeatSections.Count]);
					}

					if (obj != null)
					{
						if (isHorizontal)
							obj.transform.Rotate(Vector3.up, 90f);
						obj.transform.position = objPos;
					}
				}

				if (trackCell != null)
				{
					if (plan)
						trackCell.buildingPlanned = true;
					else
					{
						trackCell.deleteRestricted = true;
						trackCell.buildRestricted = true;
						trackCell.disableTrainEffects |= disableTrainEffects;
						// Rails are pinned to the long-axis mask in both Mask and
						// AutoRecreateMask. Cell.BreakRails skips any cell with a nonzero
						// AutoRecreateMask, so bridge cells keep their rails and get no crater.
						trackCell.RailPair.Simulate = true;
						trackCell.RailPair.Mask = mask;
						trackCell.RailPair.AutoRecreateMask = mask;
					}
				}
			}

		}

		// This pass handles the cells just before the first and just after the last long-axis cell
		// (index -1 and maxSize) for every short-axis row. They are reserved in plan mode and
		// otherwise get a PremadeRails object with the same mask. Their height is left at the
		// object's own y.
		for (int sizeSide = 0; sizeSide < 2; sizeSide++)
		{
			for (int j = 0; j < minSize; j++)
			{
				Vector3 objPos = isHorizontal ? new Vector3((sizeSide == 0 ? -1 : maxSize) * cellSize, 0, j * cellSize) : new Vector3(j * cellSize, 0, (sizeSide == 0 ? -1 : maxSize) * cellSize);

				objPos += gameObject.transform.position - boundsCorrection;

				if (plan)
				{
					Cell trackCell = The.Game.World.GetCellAtPoint(objPos);
					if (trackCell != null)
						trackCell.buildingPlanned = true;
				}
				else
				{
					PremadeRails rails = new GameObject("PaintedRails").AddComponent<PremadeRails>();
					rails.Mask = mask;
					rails.autoRecreate = true;
					rails.gameObject.transform.position = objPos;
				}
			}
		}
	}

	/// <summary>
	/// If the delayed object's group is not yet spawned, the scheduler spawns the whole group
	/// before the bridge builds. Without a DelayedObject nothing is built, but the icon is still
	/// removed and _spawned is set.
	/// </summary>
	public void Spawn()
	{
		DelayedObject delayedObject = GetComponent<DelayedObject>();
		if (delayedObject != null)
		{
			if (!The.Game.DelayedObjectSheduler.IsGroupSpawned(delayedObject.groupId))
				The.Game.DelayedObjectSheduler.Spawn(delayedObject.groupId);
			Build(false);
		}
		if (_bridgeUI != null)
		{
			Destroy(_bridgeUI.gameObject);
			_bridgeUI = null;
		}
		_spawned = true;
	}

	/// <summary>
	/// This editor gizmo draws the cell footprint as a box one unit tall, filled translucent and
	/// outlined solid, whose bottom sits at the bounds' original centre height.
	/// </summary>
	void OnDrawGizmos()
	{
		Bounds bounds = GetComponent<CellAligned>().GetCellsAreaBounds();
		bounds.center += Vector3.up * 0.5f;
		bounds.extents = new Vector3(bounds.extents.x, 0.5f, bounds.extents.z);
		Gizmos.color = new Color(1f, 0.5f, 1f, 0.5f);
		Gizmos.DrawCube(bounds.center, bounds.size);
		Gizmos.color = new Color(1f, 0.5f, 1f, 1f);
		Gizmos.DrawWireCube(bounds.center, bounds.size);
	}
}
