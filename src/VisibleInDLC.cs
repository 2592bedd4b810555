/*
 * Hides this mesh and disables its collider outside DLC, so the object can neither be seen nor
 * clicked.
 */
using UnityEngine;

public class VisibleInDLC : MonoBehaviour {
    void Start() {
        if (!The.isDLC) {
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<MeshCollider>().enabled = false;
        }
    }
}
