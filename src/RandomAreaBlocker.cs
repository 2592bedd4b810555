/*
 * Lets RandomArea give a placed object a random yaw.
 */
using UnityEngine;

public class RandomAreaBlocker : MonoBehaviour {
	public bool allowRotate;
}
