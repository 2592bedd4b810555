// Stand-in for the Unity engine (UnityEngine): a perspective camera's projection. Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var c in EngineLoop.components)
					if (c is Camera camera && camera.isActiveAndEnabled && !camera.destroyed && camera.tag == "MainCamera")
						return camera;
				return null;
			}
		}

		private float TanHalf { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var x = (2f * position.x / Screen.width - 1f) * TanHalf * aspect;
			var y = (2f * position.y / Screen.height - 1f) * TanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(
				(local.x / (local.z * TanHalf * aspect) + 1f) * 0.5f * Screen.width,
				(local.y / (local.z * TanHalf) + 1f) * 0.5f * Screen.height,
				local.z);
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>Without a camera (an overlay canvas) UI world positions are screen pixels.</summary>
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}
	}

	public static class Resources
	{
		/// <summary>No art ships: a blank object of the asked type stands in for it.</summary>
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			var result = (Object)System.Activator.CreateInstance(systemTypeInstance);
			result.name = path;
			return result;
		}
	}
}
