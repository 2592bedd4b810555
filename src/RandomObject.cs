/*
 * Spawns one prefab picked at random from a list at this placeholder's position. In play mode the
 * pick is filtered by the current game year unless dontCheckYears is set, the instance stays in
 * the scene unparented and the placeholder destroys itself. In the editor no year filter applies;
 * the previous preview child is removed, the new instance is parented here, and Update pins
 * children to the local origin.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class RandomObject : MonoBehaviour {
    public bool dontCheckYears;
    public List<GameObject> objects = new List<GameObject>();

    private void Start() {
        if (Application.isPlaying) {
            Create();
            // Only the placeholder is destroyed; the spawned object has no parent, so it remains
            // in the scene.
            Destroy(gameObject);
        } else {
            // Removes the earlier preview so repeated Start calls in edit mode leave a single
            // child.
            Cleanup();
            GameObject o = Create();
            if (o != null) {
                o.transform.parent = transform;
            }
        }
    }

    private void OnDestroy() {
        Cleanup();
    }

    private void Cleanup() {
        if (!Application.isPlaying) {
            // Children are gathered first so the transform is not being enumerated while they are
            // destroyed.
            var children = new List<GameObject>();
            foreach (Transform child in transform) {
                children.Add(child.gameObject);
            }
            foreach (var child in children) {
                DestroyImmediate(child);
            }
        }
    }

    private void Update() {
        // Resets every child to the local origin each frame, so previews follow the placeholder.
        foreach (Transform child in transform) {
            child.transform.localPosition = Vector3.zero;
        }
    }

    private bool FilterObjects(GameObject o) {
        CityObject cityObject = o.GetComponent<CityObject>();
        // The year check runs only in play mode and only for objects with a CityObject; e.g.
        // startYear 1900 and endYear 1950 is rejected in year 1960.
        if (Application.isPlaying && cityObject) {
            if (cityObject.startYear > The.Game.Year || cityObject.endYear < The.Game.Year) {
                return false;
            }
        }
        return true;
    }

    private GameObject Create() {
        var list = objects;
        if (!dontCheckYears || !Application.isPlaying) {
            list = It.Filter(objects, FilterObjects);
        }
        if (list.Count > 0) {
            // The integer Random.Range excludes its max, so the index stays inside the list.
            int prefabIndex = Random.Range(0, list.Count);
            GameObject prefab = list[prefabIndex];
            GameObject o = Instantiate(prefab);
            o.transform.position = transform.position;
            CellAligned o_cell = o.GetComponent<CellAligned>();
            CellAligned our_cell = GetComponent<CellAligned>();
            // Copies this placeholder's footprint and placement settings to the spawned object,
            // but gives it a fresh random facade direction.
            if (o_cell != null && our_cell) {
                o_cell.width = our_cell.width;
                o_cell.height = our_cell.height;
                o_cell.freeplace = our_cell.freeplace;
                o_cell.direction = CellAligned.GetRandomFacadeDirection();
                o_cell.slightlyRotated = our_cell.slightlyRotated;
                o_cell.positionCorrection = our_cell.positionCorrection;
            }
            return o;
        }
        return null;
    }

    private void OnDrawGizmos() {
        Gizmos.DrawIcon((transform.position + Vector3.up * 0.5f), "Cube", false);
    }
}
