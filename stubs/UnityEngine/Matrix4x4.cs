// Stand-in for the Unity engine (UnityEngine): a 4x4 matrix, only carried as a value (GUI.matrix).
namespace UnityEngine
{
	public struct Matrix4x4
	{
	}
}
