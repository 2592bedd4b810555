/*
 * A placement marker that writes its rail mask into the cell under it and then returns itself to
 * the pool. The mask is an explicitly set value, or else it is built from the eight direction
 * flags. In Start, autoRecreate adds the mask to the cell's AutoRecreateMask. Otherwise Start sets
 * the cell's BuildDelay if none is set yet and merges the mask into the cell's Mask, or replaces
 * it. Then it optionally swaps the rail pair, erases deletables on every cell the rails reach, and
 * marks the grid mesh dirty. The gizmo outlines the cell and draws each enabled direction.
 */
using System.Linq;
using UnityEngine;

[AddComponentMenu("RV3D/Objects/Rails")]
[RequireComponent(typeof(CellAligned))]
public class PremadeRails : MonoBehaviour
{
    [SerializeField] public bool n = false;
    [SerializeField] public bool ne = false;
    [SerializeField] public bool e = false;
    [SerializeField] public bool se = false;
    [SerializeField] public bool s = false;
    [SerializeField] public bool sw = false;
    [SerializeField] public bool w = false;
    [SerializeField] public bool nw = false;

    /// <summary>
    /// Calls RailPair.Swap on the cell after the mask is applied, in both the autoRecreate and
    /// normal branches.
    /// </summary>
    public bool swapActiveRails = false;

    /// <summary>
    /// Automatic enable and keep rails after manual deletion
    /// </summary>
    [SerializeField] public bool autoRecreate = false;

    // NOTE: for future custom editors
    [HideInInspector]
    public bool madeByUser = false;

    // For general-purpose usage (e.g. level editors) to remove other rails from cell
    [HideInInspector]
    public bool RemoveOtherRails = false;

    /// <summary>
    /// How long have to wait befoere build actually happens
    /// </summary>
    [HideInInspector]
    public float BuildDelay = 0f;

    private int _mask = 0;
    public int Mask {
        // A non-zero value set through Mask overrides the flags; with _mask 0 and only n and s
        // set, the result is NorthRail | SouthRail.
        private get { return _mask != 0 ? _mask :
                ((n ? Rail.NorthRail : 0) |
                (ne ? Rail.NorthEastRail : 0) |
                (e ? Rail.EastRail : 0) |
                (se ? Rail.SouthEastRail : 0) |
                (s ? Rail.SouthRail : 0) |
                (sw ? Rail.SouthWestRail : 0) |
                (w ? Rail.WestRail : 0) |
                (nw ? Rail.NorthWestRail : 0))
            ; }
        set {_mask = value; }
    }

    private void Start()
    {
        // Read once so the same mask is applied to the cell and used for erasing.
        int mask = Mask;

        Cell cell = The.Game.World.GetCellAtPoint(gameObject.transform.position);
        if (cell != null)
        {
            // create on next update
            if (autoRecreate)
            {
                cell.RailPair.AutoRecreateMask |= mask;
            }
            else
            {
                // Only a delay of zero is overwritten, so the first non-zero BuildDelay given to a
                // cell is kept.
                if (cell.RailPair.BuildDelay == 0f)
                {
                    cell.RailPair.BuildDelay = BuildDelay;
                }

                // With existing North-South rails and mask East-West, replacing leaves East-West
                // only, while merging keeps all four.
                if (RemoveOtherRails)
                {
                    cell.RailPair.Mask = mask;
                }
                else
                {
                    cell.RailPair.Mask |= mask;
                }
            }

            if (swapActiveRails)
            {
                cell.RailPair.Swap();
            }

            // destroy misplaced objects
            UniqueList<Cell> affectedCells = AffectedCells(cell, mask);
            foreach (var affectedCell in affectedCells)
            {
                // Deletables are erased on the centre cell and on the neighbours the diagonals
                // reach; LevelTime > 0 and madeByUser are passed on to the Eraser.
                The.Game.Eraser.EraseDeletables(affectedCell, false, The.Game.LevelTime > 0f, null, madeByUser);
            }
        }

        // Set even when no cell was found under the marker.
        The.Game.GridMeshIsDirty = true;

        // destroy this
        Pool.Recycle(gameObject);
    }

    /// <summary>
    /// The centre cell is always included; straight rails add nothing more, and each diagonal adds
    /// the two orthogonal neighbours it crosses. NorthEast plus SouthEast, for example, adds North,
    /// East, South and East again.
    /// </summary>
    public static UniqueList<Cell> AffectedCells(Cell cell, int mask)
    {
        UniqueList<Cell> result = new UniqueList<Cell>();

        result.Add(cell.GetSibling(Dir.Center));
        if ((mask & Rail.NorthEastRail) != 0)
        {
            result.Add(cell.GetSibling(Dir.North));
            result.Add(cell.GetSibling(Dir.East));
        }
        if ((mask & Rail.SouthEastRail) != 0)
        {
            result.Add(cell.GetSibling(Dir.South));
            result.Add(cell.GetSibling(Dir.East));
        }
        if ((mask & Rail.NorthWestRail) != 0)
        {
            result.Add(cell.GetSibling(Dir.North));
            result.Add(cell.GetSibling(Dir.West));
        }
        if ((mask & Rail.SouthWestRail) != 0)
        {
            result.Add(cell.GetSibling(Dir.South));
            result.Add(cell.GetSibling(Dir.West));
        }

        return result;
    }

    void OnDrawGizmos()
    {
        float cellSize = GameObject.Find("Game").GetComponent<Game>().Config.cellSize;

        Vector3 thisCenter = gameObject.transform.position;
        Vector3 thisLeftDown = thisCenter - new Vector3(cellSize * 0.5f, 0, cellSize * 0.5f);
        Vector3 thisRightUp = thisLeftDown + new Vector3(cellSize, 0, cellSize);
        Vector3 leftUp = thisLeftDown + new Vector3(0, 0, cellSize);
        Vector3 rightDown = thisLeftDown + new Vector3(cellSize, 0, 0);
        Vector3 up = (leftUp + thisRightUp) * 0.5f;
        Vector3 down = (thisLeftDown + rightDown) * 0.5f;
        Vector3 left = (leftUp + thisLeftDown) * 0.5f;
        Vector3 right = (thisRightUp + rightDown) * 0.5f;

        Gizmos.color = Color.gray;

        Gizmos.DrawLine(leftUp, thisRightUp);
        Gizmos.DrawLine(leftUp, thisLeftDown);
        Gizmos.DrawLine(rightDown, thisLeftDown);
        Gizmos.DrawLine(rightDown, thisRightUp);

        Gizmos.DrawIcon(gameObject.transform.position, "Rails.png", false);

        // Enabled directions are drawn black when Rail.IsMaskValid accepts the mask, red
        // otherwise.
        if (Rail.IsMaskValid(Mask))
        {
            Gizmos.color = Color.black;
        }
        else
        {
            Gizmos.color = Color.red;
        }

        // Orthogonal rails are drawn from the centre to an edge midpoint, diagonals from the
        // centre to a corner.
        if (n)
            Gizmos.DrawLine(up, thisCenter);
        if (nw)
            Gizmos.DrawLine(leftUp, thisCenter);
        if (w)
            Gizmos.DrawLine(left, thisCenter);
        if (sw)
            Gizmos.DrawLine(thisLeftDown, thisCenter);
        if (s)
            Gizmos.DrawLine(down, thisCenter);
        if (se)
            Gizmos.DrawLine(rightDown, thisCenter);
        if (e)
            Gizmos.DrawLine(right, thisCenter);
        if (ne)
            Gizmos.DrawLine(thisRightUp, thisCenter);
    }
}
