/*
 * Builds one flat mesh of colored quads over the world grid, one quad per qualifying cell, and
 * shows it through a renderer set up in Start. RebuildMesh clears its vertex, uv, color and
 * triangle lists, fills them through AddCell and copies them into the mesh, so Start must have run
 * before it is called. Build mode marks buildable cells and then adds separate quads for the
 * painter's available and path cells on top; Erase mode marks only deletable cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

[AddComponentMenu("")]
public class GridRenderer : MonoBehaviour {

	public enum MeshType { Build, Erase }

	Mesh _mesh;

	Material _material;

	List<Vector3> _vertices = new List<Vector3>();
	List<Vector2> _uvs = new List<Vector2>();
	List<Color32> _colors = new List<Color32>();
	List<int> _triangles = new List<int>();

	/// <summary>
	/// Index of the first vertex of the next quad; it advances by 4 per cell.
	/// </summary>
	int _vertexIndex;

	void Start()
	{
		_material = ResourceRefs.instance.gridMaterial;

		MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
		meshRenderer.material = _material;
		meshRenderer.shadowCastingMode = ShadowCastingMode.Off;
		meshRenderer.receiveShadows = true;
		_mesh = gameObject.AddComponent<MeshFilter>().mesh;

		// Shifts every vertex down by 0.05, because vertices are taken straight from cell bounds
		// in local space.
		gameObject.transform.position = new Vector3( 0, -0.05f, 0 );
	}
	
	public void RebuildMesh( MeshType meshType )
	{
		int xRes, zRes;

		Cell[,] cells = The.Game.World.Cells;

		xRes = cells.GetLength( 0 );
		zRes = cells.GetLength( 1 );
		
		_vertexIndex = 0;
		_vertices.Clear();
		_colors.Clear();
		_triangles.Clear();
		_uvs.Clear();
		
		for( int z=0; z<zRes; ++z )
		{
			for( int x=0; x<xRes; ++x )
			{
				Cell cell = cells[x,z];
				// Deep, high and out-of-area cells never get a quad in either mode.
				if( cell.deep || cell.high || cell.OutOfBuildArea )
					continue;

				if( meshType == MeshType.Erase )
				{
					if( cell.deletables.Count > 0 || cell.RailPair.CanDelete )
					{
						if( !cell.deleteRestricted )
							AddCell( cell, false, true, false );
					}
				}
                else if( !cell.buildRestricted )
                    AddCell( cell, false, false, false );
			}
		}

		if( meshType == MeshType.Build )
		{
			// A cell listed here can also have a quad from the grid pass, so the two quads
			// overlap.
			UniqueList<Cell> available = The.Game.Painter.AvailableCells;
			for( int i=0; i<available.Count; ++i )
			{
				Cell cell = available[i];
				AddCell( cell, true, false, false );
			}

			IList<Cell> path = The.Game.Painter.PathCells;
			for( int i=0; i<path.Count; ++i )
			{
				Cell cell = path[i];
				AddCell( cell, false, false, true );
			}
		}

		_mesh.Clear();
		_mesh.vertices = _vertices.ToArray();
		_mesh.uv = _uvs.ToArray();
		_mesh.colors32 = _colors.ToArray();
		_mesh.triangles = _triangles.ToArray();
	}

	/// <summary>
	/// Color priority follows the argument order, then deletables, then City. For example,
	/// deletables with penalties 3 and 2 sum to 5 and take GetColorForPrice(-5) at alpha 128, while
	/// a total penalty of zero falls back to the faint grey.
	/// </summary>
	void AddCell( Cell c, bool asAvailable, bool asEraseable, bool asPath )
	{
		Color32 color;
		if( asAvailable )
			color = new Color32( 80, 255, 100, 128 );
		else if( asEraseable )
			color = new Color32( 255, 100, 80, 128 );
		else if( asPath )
			color = new Color32( 255, 255, 255, 128 );
		else if( c.deletables.Count > 0 )
		{
			int penalty = 0;
			for( int i=0; i<c.deletables.Count; ++i )
			{
				Deletable d = c.deletables[i];
				penalty += d.penalty;
			}
			if( penalty > 0 )
			{
				color = RailPainterUI.GetColorForPrice( -penalty );
				color.a = 128;
			}
			else
				color = new Color32( 40, 40, 40, 42 );
		}
		else if( c.City )
			color = new Color32( 255, 40, 40, 128 );
		else
			color = new Color32( 40, 40, 40, 42 );

		Vector3 deltaX = new Vector3( c.Bounds.size.x, 0, 0 );
		Vector3 deltaZ = new Vector3( 0, 0, c.Bounds.size.z );
		_vertices.Add( c.Bounds.min );
		_vertices.Add( c.Bounds.min + deltaX );
		_vertices.Add( c.Bounds.min + deltaZ );
		_vertices.Add( c.Bounds.min + deltaX + deltaZ );
		_uvs.Add( new Vector2( 0, 0 ) );
		_uvs.Add( new Vector2( 1, 0 ) );
		_uvs.Add( new Vector2( 0, 1 ) );
		_uvs.Add( new Vector2( 1, 1 ) );
		_colors.Add( color );
		_colors.Add( color );
		_colors.Add( color );
		_colors.Add( color );
		// Two triangles, (0,2,1) and (1,2,3), over the corners min, +x, +z and +x+z.
		_triangles.Add( _vertexIndex );
		_triangles.Add( _vertexIndex + 2 );
		_triangles.Add( _vertexIndex + 1 );
		_triangles.Add( _vertexIndex + 1 );
		_triangles.Add( _vertexIndex + 2 );
		_triangles.Add( _vertexIndex + 3 );

		_vertexIndex += 4;
	}
}
