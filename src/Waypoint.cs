using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("RV3D/Objects/Waypoint")]
public class Waypoint : MonoBehaviour {
    public Depot depot;

    /// <summary>
    /// Static list shared by every waypoint; a waypoint joins it at Awake and leaves it when
    /// destroyed, so the index is the order of Awake among the waypoints there then.
    /// </summary>
    private static List<Waypoint> _waypointList = new List<Waypoint>();
    private int index;
    [HideInInspector]
    public float Cost;

    [HideInInspector]
    public bool Used;

    public static List<Waypoint> WaypointList {
        get { return _waypointList; }
    }

    public void Awake() {
        WaypointList.Add(this);
        index = WaypointList.Count - 1;
    }

    public void OnDestroy() {
        WaypointList.Remove(this);
    }

    public void Update() {
        if (depot != null) {
            Debug.DrawLine(transform.position, depot.transform.position, Color.blue);
            name = "WP " + depot.name.Replace("Depot", string.Empty);
        } else {
            // Waypoints without a depot are lettered by index; past 26 the names run beyond Z.
            name = "WP " + (char)('A' + index);
        }
    }
}
