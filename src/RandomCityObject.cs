using UnityEngine;

[RequireComponent(typeof(CellAligned))]
public class RandomCityObject : MonoBehaviour 
{
    public int moneyLimit;

    void Start()
    {
        CellAligned bounds = GetComponent<CellAligned>();

        // Get the Game Object's position and make the city
        The.Game.CityManager.Create(
            gameObject.transform.position, moneyLimit, 
            Mathf.Min(bounds.width, bounds.height)
        );

        // Get rid of the Game Object (keep that grid cleaaaan!)
        Destroy(gameObject);
    }

    void OnDrawGizmos()
    {
        CellAligned c = GetComponent<CellAligned>();

        Bounds b = c.GetCellsAreaBounds();
        b.center += Vector3.up * 0.5f; // lift from the ground
        b.extents = new Vector3(b.extents.x, 0.5f, b.extents.z); // flatten

        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(b.center, b.size);

        Gizmos.color = new Color(1, 1, 0, 0.3f);
        Gizmos.DrawCube(b.center, b.size);

        Gizmos.DrawIcon(transform.position + Vector3.up * 0.5f, "Cube", false);
    }
}
