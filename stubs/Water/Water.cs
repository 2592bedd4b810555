// Stand-in for the engine's standard-assets Water script (global class Water): a component with
// a renderer whose material holds the "WaveSpeed" vector. Animating the waves is a look, so it
// does nothing more.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class Water : MonoBehaviour
{
	/// <summary>
	/// Written into the material on Awake, as the water material asset holds it.
	/// </summary>
	public Vector4 waveSpeed = new Vector4(19f, 9f, -16f, -7f);

	void Awake()
	{
		GetComponent<Renderer>().material.SetVector("WaveSpeed", waveSpeed);
	}
}
