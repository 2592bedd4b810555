/*
 * Builds and queries a grid of cells laid over the scene's terrain. Generate must run before any
 * lookup, as it creates the Cells array from an offset and size and flags each cell deep or high
 * by sampling terrain at its corners against the rail surface height. Point lookups convert world
 * x and z into grid indices, and GetAffectedCells turns an object's bounds into the cells beneath
 * it. PlaceObjectInBounds is a separate static helper that drops an object at a random spot inside
 * bounds, resting on the terrain.
 */
using UnityEngine;

public class World {
    private float _cellSize;
    private Cell[,] _cells;
    private Vector2 _offset;
    private Terrain _terrain;

    public World(float cellSize) {
        _cellSize = cellSize;
        // Requires a scene object named Terrain that carries a Terrain component.
        _terrain = GameObject.Find("Terrain").GetComponent<Terrain>();
    }

    public float CellSize {
        get {
            return _cellSize;
        }
    }

    public Cell[,] Cells {
        get {
            return _cells;
        }
    }

    public void Generate(Vector2 offset, Vector2 size) {
        _offset = offset;
        // Partial cells are dropped, e.g. size.x 10.5 with cell size 2 gives a width of 5.
        int width = Mathf.FloorToInt(size.x / CellSize);
        int height = Mathf.FloorToInt(size.y / CellSize);
        float railsSurfaceHeight = The.Game.Config.railsSurfaceHeight;
        Vector3 cellSize = new Vector3(CellSize, 0, CellSize);
        _cells = new Cell[width, height];
        // offset.y maps to world z, and the offset marks the center of cell 0,0, not its corner.
        float z = offset.y;
        for (int y = 0; y < height; ++y) {
            float x = offset.x;
            for (int i = 0; i < width; ++i) {
                Cell cell = new Cell(new Bounds(new Vector3(x, railsSurfaceHeight, z), cellSize), i, y);
                Cells[i, y] = cell;
                Vector3 dx = new Vector3(cell.Bounds.size.x, 0, 0);
                Vector3 dz = new Vector3(0, 0, cell.Bounds.size.z);
                // Heights are sampled at the four corners of the cell's footprint on the xz plane.
                float hMin = TerrainHeight(cell.Bounds.min);
                float hX = TerrainHeight(cell.Bounds.min + dx);
                float hZ = TerrainHeight(cell.Bounds.min + dz);
                float hMax = TerrainHeight(cell.Bounds.min + dx + dz);
                // Deep wins: a cell with any corner more than 1 unit below the rail surface is
                // never marked high, even if another corner rises above it.
                if (Mathf.Min(hMin, hX, hZ, hMax) - railsSurfaceHeight < -1f) {
                    cell.deep = true;
                } else if (Mathf.Max(hMin, hX, hZ, hMax) > railsSurfaceHeight) {
                    cell.high = true;
                }
                x += CellSize;
            }
            z += CellSize;
        }
    }

    public float TerrainHeight(Vector3 p) {
        return _terrain.SampleHeight(p);
    }

    /// <summary>
    /// Out-of-range indices return null instead of throwing.
    /// </summary>
    public Cell GetCell(int x, int y) {
        if (x < 0 || y < 0 || x >= Cells.GetLength(0) || y >= Cells.GetLength(1)) {
            return null;
        }
        return Cells[x, y];
    }

    public Cell GetCellAtPoint(Vector3 p) {
        return GetCellAtPoint(p, false);
    }

    public Cell GetCellAtPoint(Vector3 p, bool returnClosest) {
        IntPoint ip = GetCoordsAtPoint(p);
        if (returnClosest) {
            // Points outside the grid are clamped to the nearest edge cell.
            ip.x = Mathf.Max(0, Mathf.Min(Cells.GetLength(0) - 1, ip.x));
            ip.y = Mathf.Max(0, Mathf.Min(Cells.GetLength(1) - 1, ip.y));
        } else if (ip.x < 0 || ip.x >= Cells.GetLength(0) || ip.y < 0 || ip.y >= Cells.GetLength(1)) {
            return null;
        }
        return Cells[ip.x, ip.y];
    }

    /// <summary>
    /// Adds half a cell because cell centers lie on the offset grid, e.g. offset 0 and cell size 2:
    /// x 2.9 gives floor(3.9/2)=1 and x 3.1 gives 2. Results may fall outside the grid.
    /// </summary>
    public IntPoint GetCoordsAtPoint(Vector3 p) {
        return new IntPoint(
            Mathf.FloorToInt((p.x - _offset.x + CellSize * 0.5f) / CellSize),
            Mathf.FloorToInt((p.z - _offset.y + CellSize * 0.5f) / CellSize));
    }

    public UniqueList<Cell> GetAffectedCells(GameObject gameObject) {
        return GetAffectedCells(gameObject, null);
    }

    public UniqueList<Cell> GetAffectedCells(GameObject gameObject, Vector3? center) {
        Bounds bounds;
        var result = new UniqueList<Cell>();
        CellAligned cellAligned = gameObject.GetComponent<CellAligned>();
        if (cellAligned != null) {
            // The CellAligned footprint is shrunk to 90% around its center, so edges that only
            // touch a neighbouring cell do not include it.
            bounds = cellAligned.GetCellsAreaBounds(center);
            bounds.size = bounds.size * 0.9f;
        } else if (gameObject.GetComponent<Collider>()) {
            bounds = gameObject.GetComponent<Collider>().bounds;
            if (center != null) {
                // Keeps the bounds' offset from the pivot when the object is evaluated at another
                // center.
                Vector3 translation = bounds.center - gameObject.transform.position;
                bounds.center = center.Value + translation;
            }
        } else if (gameObject.GetComponent<Renderer>()) {
            bounds = gameObject.GetComponent<Renderer>().bounds;
            if (center != null) {
                Vector3 translation = bounds.center - gameObject.transform.position;
                bounds.center = center.Value + translation;
            }
        } else {
            // An object with no CellAligned, Collider or Renderer affects no cells.
            return result;
        }
        IntPoint ip0 = GetCoordsAtPoint(bounds.min);
        IntPoint ip1 = GetCoordsAtPoint(bounds.max);
        // Index ranges are clamped, so bounds partly outside the grid yield only the cells inside
        // it.
        for (int y = Mathf.Max(0, ip0.y); y <= Mathf.Min(Cells.GetLength(1) - 1, ip1.y); ++y) {
            for (int x = Mathf.Max(0, ip0.x); x <= Mathf.Min(Cells.GetLength(0) - 1, ip1.x); ++x) {
                result.Add(Cells[x, y]);
            }
        }
        return result;
    }

    public static bool PlaceObjectInBounds(GameObject obj, Bounds bounds) {
        float padding = 0.01f;
        // Uses the Collider's bounds if present, otherwise the Renderer's.
        Bounds b = obj.GetComponent<Collider>() == null ? obj.GetComponent<Renderer>().bounds : obj.GetComponent<Collider>().bounds;
        Vector3 positionOffset = obj.transform.position - b.center;
        Vector3 availableSize = bounds.size - b.size;
        // If the object is wider than the bounds on x or z, it is centered and false is returned;
        // height is not checked.
        if (availableSize.x < 0 || availableSize.z < 0) {
            obj.transform.position = bounds.center;
            return false;
        }
        // Random spot within the spare room less the padding, e.g. 3 spare units on x gives an
        // offset from 0 to 2.99.
        var offset = new Vector3((availableSize.x - padding) * Random.value, 0, (availableSize.z - padding) * Random.value);
        // bounds.min plus extents places the object's bounds at the target, and positionOffset
        // turns that bounds center back into a pivot position.
        Vector3 newPosition = bounds.min + positionOffset + b.extents + offset;
        // Play mode reads height through the game's world; the editor looks up the Terrain object
        // by name.
        if (Application.isPlaying) {
            newPosition.y = The.Game.World.TerrainHeight(newPosition);
        } else {
            newPosition.y = GameObject.Find("Terrain").GetComponent<Terrain>().SampleHeight(newPosition);
        }
        obj.transform.position = newPosition;
        return true;
    }
}
