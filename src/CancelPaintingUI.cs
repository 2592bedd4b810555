/*
 * Hides its cancel button at start; a click cancels the painter's current path and at once starts
 * a new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CancelPaintingUI : MonoBehaviour
{
    public Button cancelButton;

	void Start()
	{
        cancelButton.gameObject.SetActive(false);
	}

     public bool Visible
    {
        get;
        set;
    }

	void Update() {

	}

    public void OnCancellButtonClick ()
    {
        The.Game.Painter.CancelPath ();
        The.Game.Painter.StartPath ();
    }
}
