/*
 * Freezes the water's wave animation while the game is paused and restores it on resume. Start
 * records the material's original WaveSpeed, and isPaused makes each change happen once, on the
 * frame the pause state flips.
 */
using UnityEngine;

public class WaterReducer : MonoBehaviour {
    public Water water;
    public GameObject[] planes;

    private Vector4 originalWaterSpeed;

    private bool isPaused;

    private void OnQualityLevelChanged() {
    }

    private void Start() {
        originalWaterSpeed = water.GetComponent<Renderer>().material.GetVector("WaveSpeed");
    }

    private void OnDestroy() {
    }

    private void Update() {
        if (The.Game.Paused && !isPaused) {
            water.GetComponent<Renderer>().material.SetVector("WaveSpeed", Vector4.zero);
            isPaused = true;
        }
        if (!The.Game.Paused && isPaused) {
            water.GetComponent<Renderer>().material.SetVector("WaveSpeed", originalWaterSpeed);
            isPaused = false;
        }
    }
}
