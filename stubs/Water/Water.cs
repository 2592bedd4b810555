// Stand-in for the engine's standard-assets Water script (global class Water): a component with a
// renderer whose material holds the "WaveSpeed" vector (the scene's material sets it). Animating
// the waves is a look, so it does nothing more.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class Water : MonoBehaviour
{
}
