// Stand-in for the Unity engine (UnityEngine): renderers, materials, meshes, lights, terrain and
// gizmos. Nothing is drawn; values are kept, and a renderer's bounds are a box the scene gives it.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }

		/// <summary>
		/// SetPixel ignores its arguments and Apply does nothing, so no pixel is kept, unlike
		/// Unity, where the texture holds the colours set.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }

		/// <summary>
		/// Always gives an empty array here, while Unity returns the texture encoded as a PNG
		/// image.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public byte[] bytes = new byte[0];
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;

		public Material() { }

		public Material(Material source)
		{
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
			foreach (var v in source._vectors)
				_vectors[v.Key] = v.Value;
		}

		public Vector4 GetVector(string propertyName) { return _vectors.TryGetValue(propertyName, out var v) ? v : Vector4.zero; }
		public void SetVector(string propertyName, Vector4 vector) { _vectors[propertyName] = vector; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color32[] colors32 = new Color32[0];
		public int[] triangles = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			colors32 = new Color32[0];
			triangles = new int[0];
		}

		/// <summary>
		/// Does nothing here; a renderer's bounds come from its localBounds box, not from the mesh
		/// vertices as in Unity.
		/// </summary>
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain shared field here, while Unity's material getter returns a copy made for that
		/// renderer.
		/// </summary>
		public Material material = new Material();
		public bool receiveShadows;
		public Rendering.ShadowCastingMode shadowCastingMode;
		/// <summary>The local box that the mesh fills: a unit cube unless the scene sets it.</summary>
		public Bounds localBounds = new Bounds(Vector3.zero, Vector3.one);

		public Bounds bounds { get { return Physics.WorldBox(transform, localBounds); } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
		public float spotAngle = 30f;
		public Color color = Color.white;
		public LightType type = LightType.Directional;
		public LightShadows shadows;
	}

	public class TerrainData
	{
		public Vector3 size = new Vector3(100, 10, 100);
	}

	/// <summary>A flat ground of the given height.</summary>
	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public float height;

		public float SampleHeight(Vector3 worldPosition) { return height; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling = true) { }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Color contentColor = Color.white;
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 5f;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public bool isPaused { get; private set; }

		public void Emit(int count) { }
		public void Play() { isPaused = false; }
		public void Pause() { isPaused = true; }
	}
}
