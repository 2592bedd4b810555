/*
 * Rebuilds the scene's terrain from packed assets under Landscapes in Resources. Awake registers
 * the instance as Current and derives the asset name from the scene name. Generate falls back to
 * that name when terrainCopyAsset is empty, reads a binary geom file and creates one
 * LandscapeChunk child per stored chunk. Each chunk gets a material textured from a grid of tile
 * textures. Static helpers load resources, and SaveTexture writes a PNG to a folder outside
 * Assets.
 */
using UnityEngine;
using System.IO;
using System.IO.Compression;

[AddComponentMenu("RV3D/Visual/Landscape")]
public class Landscape : MonoBehaviour
{

	[HideInInspector]
	public string assetName;

	static private Landscape _current;
	public static Landscape Current {
		get { return _current; }
	}

	[HideInInspector]
	public string terrainCopyAsset = string.Empty;

	void Awake()
	{
		_current = this;
		assetName = "landscape_" + SceneUtils.SceneName;
	}

	void Start ()
	{
	}

	/// <summary>
	/// The asset's bytes are wrapped in a memory stream; if the asset is missing, asset is null and
	/// reading its bytes throws.
	/// </summary>
	public static Stream Binary(string path)
	{
		TextAsset asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		MemoryStream ms = new MemoryStream(asset.bytes);
		return ms;
	}

	public static Texture Tex(string path)
	{
		return Resources.Load(path, typeof(Texture)) as Texture;
	}

	public static Material Mat(string path)
	{
		return Resources.Load(path, typeof(Material)) as Material;
	}

	void Generate()
	{
		if (terrainCopyAsset == string.Empty)
			terrainCopyAsset = assetName;

		string path = "Landscapes/" + terrainCopyAsset;
		// The reader reads little-endian values in this order: the texture grid size, a shared
		// triangle index list, chunk counts and size. Then, for each chunk, it reads its texture
		// grid cell and its vertices as position, uv and normal floats.
		using (Stream s = Binary(path + "/geom"))
		using (BinaryReader reader = new BinaryReader(s))
		{
			int w = reader.ReadInt32();
			int h = reader.ReadInt32();
			Material[,] materials = new Material[w, h];
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
				{
					// Each tile gets its own copy of the base material, so assigning a texture
					// does not change the shared asset.
					Material mat = new Material(Mat("Materials/landscapeMaterial"));
					mat.mainTexture = Tex(path + "/t" + x + "_" + y);
					materials[x, y] = mat;
				}

			int indicesLength = reader.ReadInt32();
			int[] triangles = new int[indicesLength];
			for (int i = 0; i < indicesLength; i++)
				triangles[i] = reader.ReadInt32();

			int cntW = reader.ReadInt32();
			int cntH = reader.ReadInt32();
			int size = reader.ReadInt32();

			for (int i = 0; i < cntW; i++)
			{
				for (int j = 0; j < cntH; j++)
				{
					int px = reader.ReadInt32();
					int py = reader.ReadInt32();

					// A chunk with size quads per side has size+1 vertices per side, so size 16
					// gives 289. Vertices are stored x-major, so index k is x*(size+1)+y, which
					// the shared triangles must match.
					int vertCnt = (size + 1) * (size + 1);
					Vector3[] vertices = new Vector3[vertCnt];
					Vector2[] uv = new Vector2[vertCnt];
					Vector3[] normals = new Vector3[vertCnt];

					int k = 0;
					for (int x = 0; x < size + 1; x++)
						for (int y = 0; y < size + 1; y++)
						{
							float a = reader.ReadSingle();
							float b = reader.ReadSingle();
							float c = reader.ReadSingle();

							float u = reader.ReadSingle();
							float v = reader.ReadSingle();

							float nx = reader.ReadSingle();
							float ny = reader.ReadSingle();
							float nz = reader.ReadSingle();

							vertices[k] = new Vector3(a, b, c);
							uv[k] = new Vector2(u, v);
							normals[k] = new Vector3(nx, ny, nz);
							k++;
						}

					GameObject chunk = new GameObject("LandscapeChunk");
					LandscapeChunk chunkComponent = chunk.AddComponent<LandscapeChunk>();
					chunkComponent.vertices = vertices;
					// Every chunk receives the same triangles array instance.
					chunkComponent.triangles = triangles;
					chunkComponent.normals = normals;
					chunkComponent.uv = uv;
					chunkComponent.material = materials[px, py];
					chunk.transform.parent = this.transform;
				}
			}

		}
	}

	void Export()
	{
	}

	static void ExportTexture(string name, string tex)
	{
		Texture2D t = Tex(tex) as Texture2D;
		SaveTexture(name, t);
	}

	static void SaveTexture(string name, Texture2D tex)
	{
		byte[] bytes = tex.EncodeToPNG();
		FileStream fs = File.Open(Application.dataPath + "/../../utils/terrain-pack/" + name, FileMode.Create);
		BinaryWriter writer = new BinaryWriter(fs);
		writer.Write(bytes);
		fs.Close();
	}
}
