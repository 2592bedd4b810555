/*
 * Makes a scene object removable by the player at a cost of penalty and ties it to the grid cells
 * under its collider. Register gathers those cells. If any of them holds rails or a city, or a
 * neighbouring cell's rails point into them, it recycles the object at once. Otherwise it joins
 * each cell's deletables list, which OnDestroy undoes. Objects with a CityObject are not
 * registered in Start. Remove updates stats and eraser costs only for removals by the player.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Collider))]
[AddComponentMenu("RV3D/Visual/Deletable")]
public class Deletable: MonoBehaviour {
  public int penalty = 100;

  /// <summary>
  /// This is null until Register runs, and Stop checks for that.
  /// </summary>
  UniqueList<Cell> _affectedCells;

  public UniqueList<Cell> AffectedCells {
    get {
      return _affectedCells;
    }
  }

  void Start() {
    if (GetComponent<CityObject>() == null) {
      Register();
    }
  }

  public void Register() {
    _affectedCells = The.Game.World.GetAffectedCells(gameObject);

    bool badLocation = false;
    
    foreach (var cell in AffectedCells) {
      badLocation |= cell.RailPair.Mask != 0;
      badLocation |= cell.City != null;
    }
    badLocation |= BlocksRails();

    if (badLocation)
    {
      // A removal not made by the player costs nothing. The cells were never given this object, so
      // the later cleanup finds nothing to take out.
      Remove(false);
    }
    else
    {
      foreach (var cell in AffectedCells)
      {
        cell.deletables.Add(this);
      }
    }
  }

  public Cell CenterCell
  {
    get
    {
      return The.Game.World.GetCellAtPoint(gameObject.transform.position);
    }
  }

  bool BlocksRails() {
    var has  = false;
    foreach (var cell in AffectedCells) {
      // Rails on the object's own cells also count, beside those pointing in from neighbours.
      has |= cell.RailPair.Mask != 0;
      // A neighbour Up, Right, Down or Left counts if its rail mask has either bit rotated 3
      // steps from dir.
      has |= HasRailsOnDirection(cell, Dir.Up);
      has |= HasRailsOnDirection(cell, Dir.Right);
      has |= HasRailsOnDirection(cell, Dir.Down);
      has |= HasRailsOnDirection(cell, Dir.Left);
    }
    return has;
  }

  static bool HasRailsOnDirection(Cell cell, int dir) {
    var sibling = cell.GetSibling(dir);
    // Cells at the grid edge have no sibling, so that side counts as free.
    if (sibling == null)
      return false;

    return
      (sibling.RailPair.Mask & Dir.RotateLeft(dir, 3)) != 0 ||
      (sibling.RailPair.Mask & Dir.RotateRight(dir, 3)) != 0;
  }
  
  public void Remove(bool byUser) {
    var specialObject = GetComponent<SpecialObject>();

    if (byUser) {
      if (specialObject) {
        switch (specialObject.type) {
        case SpecialObject.Type.Animal:
          SteamStats.AnimalDestroyed();
          break;
        case SpecialObject.Type.Tree:
          SteamStats.TreeDestroyed();
          break;
        case SpecialObject.Type.Tank:
          SteamStats.TankDestroyed();
          break;
        }
      }
    
      SteamStats.Destroyed(penalty);

      // The eraser keeps the highest single penalty and a running total of costs.
      The.Game.Eraser.MaxDestroyedObjectPrice = Mathf.Max(The.Game.Eraser.MaxDestroyedObjectPrice, penalty);
      The.Game.Eraser.DestroyCosts += penalty;
    }
    // Both paths hand the object back to Pool rather than destroying it.
    Pool.Recycle(gameObject);
  }

  void Stop() {
    if (AffectedCells != null)
    {
      foreach (var cell in AffectedCells) {
        cell.deletables.Remove(this);
      }
    }
  }
  
  void OnDestroy() {
    Stop();
  }

  void OnDrawGizmos() {
    Gizmos.color = new Color(0.3f, 0.3f, 0.3f, 0.75f);
    
    // Config is read from the object named Game.
    var config = GameObject.Find("Game").GetComponent<Game>().Config;

    var cellSize = config.cellSize;
    var y = config.railsSurfaceHeight;
    
    // Adding half a cell and flooring maps to cells centred on multiples of cellSize. For example,
    // with cellSize 2, x = 3.2 gives floor(4.2 / 2) = 2, the cell spanning 3 to 5.
    var minIp = new IntPoint(
      Mathf.FloorToInt((GetComponent<Collider>().bounds.min.x + cellSize * 0.5f) / cellSize),
      Mathf.FloorToInt((GetComponent<Collider>().bounds.min.z + cellSize * 0.5f) / cellSize));
      
    var maxIp = new IntPoint(
      Mathf.FloorToInt((GetComponent<Collider>().bounds.max.x + cellSize * 0.5f) / cellSize),
      Mathf.FloorToInt((GetComponent<Collider>().bounds.max.z + cellSize * 0.5f) / cellSize));
      
    for (int yi = minIp.y; yi <= maxIp.y; yi++) {
      for (int xi = minIp.x; xi <= maxIp.x; xi++) {
        // Each covered cell is drawn as a thin slab half a unit above rail height, with the
        // collider box drawn after them.
        Gizmos.DrawWireCube(new Vector3(cellSize * xi, y + 0.5f, cellSize * yi), new Vector3(cellSize, 0.5f, cellSize));
      }
    }
  
    Gizmos.DrawWireCube(GetComponent<Collider>().bounds.center, GetComponent<Collider>().bounds.size);
  }
}
