using UnityEngine;

[AddComponentMenu("RV3D/Objects/Random Object Area Excluder")]
[RequireComponent(typeof(CellAligned))]
public class RandomAreaExcluder : MonoBehaviour {

	void Start () {
		//mark the covered cells as planned so nothing random is placed there

		var cells = The.Game.World.GetAffectedCells(gameObject);
		for(int i = 0; i<cells.Count; i++) {
			var cell = cells[i];
			// Null entries are skipped.
			if(cell != null) cell.buildingPlanned = true;
		}

		//doesn't need this object anymore
		Destroy(gameObject);
	}

	
	//draws a gray cube to emphasize the cells, this script works in
	void OnDrawGizmos() {
		float cellSize = GameObject.Find("Game").GetComponent<Game>().Config.cellSize;
		Gizmos.color = new Color(.2f,.2f,.2f, 0.5f);
		Gizmos.DrawCube( transform.position, Vector3.one*cellSize*0.5f);

		Gizmos.color = new Color(.2f,.2f,.2f, 0.5f);
		Gizmos.DrawCube( transform.position, Vector3.one*cellSize*0.5f);
	}
}
