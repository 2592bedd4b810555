/*
 * Marks the grid cells under this object's collider as build-restricted while the object exists.
 * Start sets the flag on each cell, and OnDestroy calls Stop to release the cells. Cells shared
 * with other Undeletables end up still restricted.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
[AddComponentMenu("RV3D/Visual/Undeletable")]
public class Undeletable : MonoBehaviour {
  /// <summary>
  /// This is null until Start runs.
  /// </summary>
  UniqueList<Cell> affectedCells;
  
  void Start() {
    affectedCells = The.Game.World.GetAffectedCells(gameObject);
    foreach (var cell in affectedCells) {
      cell.buildRestricted = true;
    }
  }

  /// <summary>
  /// Clears the flag on every affected cell, then sets it again on the cells of the other
  /// Undeletables.
  /// </summary>
  void Stop() {
    // If Start never ran there are no cells to release.
    if (affectedCells != null)
    {
      foreach (var cell in affectedCells) {
        cell.buildRestricted = false;
      }
      // The flags are cleared before others are restored, so cells this object shares with another
      // stay restricted.
      foreach (var other in FindObjectsOfType<Undeletable>()) {
        if (other != this && other.affectedCells != null) {
          foreach (var cell in other.affectedCells) {
            cell.buildRestricted = true;
          }
        }
      }
    }
  }
  
  void OnDestroy() {
    Stop();
  }

  void OnDrawGizmos() {
    Gizmos.color = new Color(0.3f, 0.3f, 0.3f, 0.75f);

    var config = GameObject.Find("Game").GetComponent<Game>().Config;

    var cellSize = config.cellSize;
    var y = config.railsSurfaceHeight;

    var minIp = new IntPoint(
      Mathf.FloorToInt((GetComponent<Collider>().bounds.min.x + cellSize * 0.5f) / cellSize),
      Mathf.FloorToInt((GetComponent<Collider>().bounds.min.z + cellSize * 0.5f) / cellSize));
      
    var maxIp = new IntPoint(
      Mathf.FloorToInt((GetComponent<Collider>().bounds.max.x + cellSize * 0.5f) / cellSize),
      Mathf.FloorToInt((GetComponent<Collider>().bounds.max.z + cellSize * 0.5f) / cellSize));

      for (int yi = minIp.y; yi <= maxIp.y; yi++) {
      for (int xi = minIp.x; xi <= maxIp.x; xi++) {
        // Unlike Deletable's thin slab, each cell is drawn as a full cube centred at rail height.
        Gizmos.DrawWireCube(new Vector3(cellSize * xi, y, cellSize * yi), new Vector3(cellSize, cellSize, cellSize));
      }
    }
  
    Gizmos.DrawWireCube(GetComponent<Collider>().bounds.center, GetComponent<Collider>().bounds.size);
  }
}
