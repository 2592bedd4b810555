/*
 * Scatters random foliage prefabs over a square or round area when the scene starts. Start
 * collects the buildable cells in the area and shuffles them. It then gives at most one object to
 * each of the first round(area × density) cells. Each object gets up to 10 random turns and
 * rescales to fit its cell's bounds and is destroyed if none fit. Objects that fit become children
 * of this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Foliage: MonoBehaviour {
  public FoliageType type;
  public List<GameObject> prefabs = new List<GameObject>();
  public float density = 0.01f;
  public Vector3 size = new Vector3(10, 10);

  const float MaxPlacementRepeats = 10;

  /// <summary>
  /// A cell is usable only with no city, no build restriction, no planned building and no
  /// random-area object.
  /// </summary>
  bool CanBuild(Cell cell) {
    return cell.City == null && !cell.buildRestricted && !cell.buildingPlanned && !cell.containsRandomAreaObject;
  }

  void Start() {
    float area = 0f;
    var cells = new List<Cell>();

    if (type == FoliageType.Square) {
      // size.y is used as the depth along world z.
      area = size.x * size.y;

      Vector3 halfSize = new Vector3(size.x * 0.5f, 0, size.y * 0.5f);

      Cell minCell = The.Game.World.GetCellAtPoint(transform.position - halfSize, true);
      Cell maxCell = The.Game.World.GetCellAtPoint(transform.position + halfSize, true);

      for (int y = minCell.Y; y <= maxCell.Y; y++) {
        for (int x = minCell.X; x <= maxCell.X; x++) {
          var cell = The.Game.World.Cells[x, y];
          if (CanBuild(cell)) {
            cells.Add(cell);
          }
        }
      }
    } else if (type == FoliageType.Round) {
      // For a round area, size.x is the diameter and size.y is unused.
      var radiusSquared = size.x * 0.5f * (size.x * 0.5f);
      area = Mathf.PI * radiusSquared;

      Vector3 extents = new Vector3(size.x * 0.5f, 0, size.x * 0.5f);
      Cell minCell = The.Game.World.GetCellAtPoint(transform.position - extents, true);
      Cell maxCell = The.Game.World.GetCellAtPoint(transform.position + extents, true);

      for (int y = minCell.Y; y <= maxCell.Y; y++) {
        for (int x = minCell.X; x <= maxCell.X; x++) {
          var cell = The.Game.World.Cells[x, y];
          var distanceSquared = (cell.Bounds.center - transform.position).sqrMagnitude;
          if (CanBuild(cell) && distanceSquared <= radiusSquared) {
            cells.Add(cell);
          }
        }
      }
    }

    Utils.ShuffleArray(cells);

    // For example, a 10 × 10 square at density 0.01 gives 1 object, and a round area of diameter
    // 10 gives round(0.785) = 1.
    int numObjects = Mathf.RoundToInt(area * density);
    // When fewer cells qualify, fewer objects are placed.
    for (int i = 0; i < numObjects && i < cells.Count; i++) {
      var prefab = prefabs[Random.Range(0, prefabs.Count)];
      float triesLeft = MaxPlacementRepeats;

      Cell cell = cells[i];

      var go = Instantiate(prefab);
      bool placed = false;
      while (triesLeft-- > 0 && !placed) {
        // The turns and rescales compound across tries because the same instance is changed each
        // time.
        go.transform.Rotate(Vector3.forward, Random.value * 360);
        go.transform.localScale *= Random.Range(0.8f, 1.2f);

        placed = World.PlaceObjectInBounds(go, cell.Bounds);
      }

      if (!placed) {
        Destroy(go);
      } else {
        go.transform.parent = transform;
      }
    }
  }

  void OnDrawGizmos() {
    Gizmos.DrawIcon(gameObject.transform.position + Vector3.up, "Foliage.png");

    if (type == FoliageType.Square) {
      var size = new Vector3(this.size.x, 1, this.size.y);
      Gizmos.color = new Color(0f, 0.7f, 0f, 0.1f);
      Gizmos.DrawCube(gameObject.transform.position, size);
      Gizmos.color = new Color(0f, 0.7f, 0f, 1f);
      Gizmos.DrawWireCube(gameObject.transform.position, size);
    } else if (type == FoliageType.Round) {
      Gizmos.color = new Color(0f, 0.7f, 0f, 0.1f);
      Gizmos.DrawSphere(gameObject.transform.position, size.x * 0.5f);
      Gizmos.color = new Color(0f, 0.7f, 0f, 1f);
      Gizmos.DrawWireSphere(gameObject.transform.position, size.x * 0.5f);
    }
  }
}
