/*
 * Forwards the tax animation's end event to the toolbar.
 */
using UnityEngine;

public class ReciepPanel : MonoBehaviour {

	public void OnTaxAnimationEnded() {
		UIRoot.instance.toolbar.OnTaxAnimationEnded();
	}
}
