/*
 * Lays out the rails of a depot building along its facade direction and exposes the path its
 * trains start on. Start steps through cells from one behind the building (i = -1) up to height-1
 * along the facade direction. The cell behind is locked with its rails cleared, inner cells are
 * locked with straight rails that auto-recreate, and the last cell receives a PremadeRails object.
 * StartPath is taken from the first cell, so Departator.Depart relies on Start having run. The
 * gizmo marks the depot's colour on the facade side.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Objects/Depot")]
[RequireComponent(typeof(CityObject))]
public class Depot : MonoBehaviour 
{
    #region Enums

    public enum DepotColor
    {
        Red,
        Navy,
        Violet,
        Teal,
        Grey,
        Yellow,
        Blue,
        Orange
    }

    #endregion

    /// <summary>
    /// Departator uses the colour pair of source and destination to look up the reward correction;
    /// the gizmo icon name is also built from it.
    /// </summary>
    public DepotColor color = DepotColor.Orange; // MUST INITIALIZE when prefab instantiates

    public CellPath StartPath { get { return _startPath; } }

    CellPath _startPath;

    protected void Start()
    {
        float cellSize = The.Game.World.CellSize;
        
        // Rails configuration
        int rightRail = 0; // straight rail along the depot direction
        // Its opposite, via Dir.GetOpposite, selects the neighbour that StartPath leads toward.
        int oppositeRail = 0; // facade side direction

        // Define rails directions
        Vector3 direction = Vector3.zero;
        var cellAligned = GetComponent<CellAligned>();
        switch (cellAligned.direction)
        {
            case CellAligned.FacadeDirection.North:
                direction = Vector3.forward;
                rightRail = Rail.NorthRail | Rail.SouthRail;
                oppositeRail = Rail.NorthRail;
                break;
            case CellAligned.FacadeDirection.East:
                direction = Vector3.right;
                rightRail = Rail.EastRail | Rail.WestRail;
                oppositeRail = Rail.EastRail;
                break;
            case CellAligned.FacadeDirection.South:
                direction = Vector3.back;
                rightRail = Rail.NorthRail | Rail.SouthRail;
                oppositeRail = Rail.SouthRail;
                break;
            case CellAligned.FacadeDirection.West:
                direction = Vector3.left;
                rightRail = Rail.EastRail | Rail.WestRail;
                oppositeRail = Rail.WestRail;
                break;
        }

        // Example with height 3 facing North: i=-1 is the cell just south of the position and is
        // cleared, i=0 and i=1 get locked North-South rails, i=2 receives the PremadeRails object.
        // With height 1, cell 0 is also the last one, so it gets PremadeRails instead of the
        // locked rails and still yields StartPath.
        for (int i = -1; i < cellAligned.height; ++i)
        {
            Cell cell = The.Game.World.GetCellAtPoint(gameObject.transform.position + direction * i * cellSize);
            if (cell != null)
            {
                if (i < 0)
                {
                    // The cell behind the building can be neither built on nor deleted, and both
                    // its rail masks are zeroed so no rail remains or reappears there.
                    cell.deleteRestricted = true;
                    cell.buildRestricted = true;
                    cell.RailPair.AutoRecreateMask = 0;
                    cell.RailPair.Mask = 0;
                }
                else if (i != cellAligned.height-1)
                {
                    cell.deleteRestricted = true;
                    cell.buildRestricted = true;
                    // Inner cells get straight rails in both Mask and AutoRecreateMask, plus
                    // disableTrainEffects.
                    cell.disableTrainEffects = true;
                    cell.RailPair.Mask = rightRail;
                    cell.RailPair.AutoRecreateMask = rightRail;
                }
                else // last (realy visible)
                {
                    // The PremadeRails object adds its mask to the cell's AutoRecreateMask in its
                    // own Start and then recycles itself.
                    PremadeRails autoRecreate = new GameObject("PaintedRails").AddComponent<PremadeRails>();
                    autoRecreate.Mask = rightRail;
                    autoRecreate.autoRecreate = true;
                    autoRecreate.gameObject.transform.position = cell.Bounds.center;
                }

                if (i == 0) // Start Path is on first cell
                {
                    _startPath = cell.GetPath(cell.GetSibling(Dir.GetOpposite(oppositeRail)));
                }
            }
        }
    }

    protected void OnDrawGizmos()
    {
        // Editor-time lookup of the object named "Game"; the gizmo needs it for cellSize.
        float cellSize = GameObject.Find("Game").GetComponent<Game>().Config.cellSize;

        // shift icon from center to lay on correct rail
        Vector3 pos = gameObject.transform.position;
        var cellAligned = GetComponent<CellAligned>();
        switch (cellAligned.direction)
        {
            case CellAligned.FacadeDirection.North:
                // The icon is moved half a cell toward the facade side.
                pos += new Vector3(0, 0, cellSize * 0.5f);
                break;
            case CellAligned.FacadeDirection.East:
                pos += new Vector3(cellSize * 0.5f, 0, 0);
                break;
            case CellAligned.FacadeDirection.South:
                pos += new Vector3(0, 0, -cellSize * 0.5f);
                break;
            case CellAligned.FacadeDirection.West:
                pos += new Vector3(-cellSize * 0.5f, 0, 0);
                break;
        }

        Gizmos.DrawIcon(pos, "Notifier" + color.ToString(), false);
    }
}
