/*
 * Holds an editor-set array of key bindings on a GameObject.
 */
using UnityEngine;

public class Hotkey : MonoBehaviour
{
	public Settings.KeyBinding[] keyBind;
}
