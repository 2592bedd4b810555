/*
 * Declares a component whose Awake does nothing, so attaching it changes nothing.
 */
using UnityEngine;

public class AdvancedLight: MonoBehaviour {
  void Awake() {
  }
}
