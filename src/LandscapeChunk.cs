/*
 * Turns arrays filled in before its first frame into a rendered mesh. Start adds a MeshRenderer
 * that casts no shadows and a MeshFilter, then copies vertices, normals, uv and triangles.
 * Vertices are assigned before triangles so the indices refer to existing vertices.
 */
using UnityEngine;

[AddComponentMenu("")]
public class LandscapeChunk : MonoBehaviour
{

	public Vector3[] vertices;
	public int[] triangles;
	public Vector2[] uv;
	public Vector3[] normals;
	public Material material;
	Mesh _mesh;

	void Start ()
	{
		MeshRenderer rend = gameObject.AddComponent<MeshRenderer>();
		rend.material = material;
		rend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		rend.receiveShadows = true;
		MeshFilter filter = gameObject.AddComponent<MeshFilter>();

		_mesh = filter.mesh;
		_mesh.vertices = vertices;
		_mesh.normals = normals;
		_mesh.uv = uv;
		_mesh.triangles = triangles;
		_mesh.RecalculateBounds();
	}
}
