/*
 * On start, limits every cell this object covers to up and down rail directions and marks each
 * cell as having a building planned.
 */
using UnityEngine;

[RequireComponent(typeof(CellAligned))]
public class Megarails : MonoBehaviour
{
    void Start()
    {
        var affectedCells = The.Game.World.GetAffectedCells(gameObject);
        for (int i = 0; i < affectedCells.Count; i++)
        {
            var cell = affectedCells[i];
            cell.RailPair.AllowedDirections = Dir.Up | Dir.Down;
            cell.buildingPlanned = true;
        }
    }
}
