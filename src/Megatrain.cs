/*
 * Plays the megatrain sound, makes the collider a trigger and flips that flag every frame; Stop
 * disables the collider.
 */
using UnityEngine;

public class Megatrain : MonoBehaviour {
	void Start () {
		CommonAudio.Megatrain();
		var collider = GetComponent<Collider>();
		collider.enabled = true;
		collider.isTrigger = true;
	}

	void Update() {
		var collider = GetComponent<Collider>();
		collider.isTrigger = !collider.isTrigger;
	}

	void Stop () {
		var collider = GetComponent<Collider>();
		collider.enabled = false;
	}

}
