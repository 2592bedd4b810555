// Stand-in for the Unity engine (UnityEngine): colliders and rigidbodies. Only their boxes count:
// overlapping boxes, one of them with a rigidbody, send OnTriggerEnter (see EngineLoop).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Bounds localBounds = new Bounds(Vector3.zero, Vector3.one);

		public virtual Bounds bounds { get { return Physics.WorldBox(transform, localBounds); } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
				{
					var body = t.GetComponent<Rigidbody>();
					if (body != null)
						return body;
				}
				return null;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position) { return Physics.Clamp(bounds, position); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get { return localBounds.center; } set { localBounds.center = value; } }
		public Vector3 size { get { return localBounds.size; } set { localBounds.size = value; } }
	}

	/// <summary>
	/// MeshCollider adds nothing here, so its box is the default unit localBounds rather than the
	/// mesh's shape as in Unity.
	/// </summary>
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;

		/// <summary>
		/// AddForce does nothing here, while Unity would push a non-kinematic body.
		/// </summary>
		public void AddForce(Vector3 force) { }
	}

	public static class Physics
	{
		private static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z)); }
		private static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z)); }

		internal static Vector3 Clamp(Bounds b, Vector3 p) { return Max(b.min, Min(b.max, p)); }

		/// <summary>The world-space box around a local box, through the object's placement.</summary>
		internal static Bounds WorldBox(Transform t, Bounds local)
		{
			Vector3 min = t.TransformPoint(local.center), max = min;
			var e = local.extents;
			for (int i = 0; i < 8; i++)
			{
				var corner = t.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
				min = Min(min, corner);
				max = Max(max, corner);
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}
}
