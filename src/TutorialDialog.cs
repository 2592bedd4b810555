/*
 * A tutorial popup whose text and close-button visibility are copied from fields set before Start;
 * it destroys itself when either Options key is released or its close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialDialog : MonoBehaviour
{
	[HideInInspector]
	public string text;

	[HideInInspector]
	public bool canBeClosed;

	public Text label;
	public RectTransform window;

	public Button closeButton;

	void Start()
	{
		label.text = text;
		closeButton.gameObject.SetActive( canBeClosed );
	}

	public void Update()
	{
		if ( Input.GetKeyUp( Settings.GetKey( Settings.KeyBinding.Options, true ) ) ||
		     Input.GetKeyUp( Settings.GetKey( Settings.KeyBinding.Options, false ) ) )
		{
			Destroy( gameObject );
		}
	}
	

	public void OnCloseButtonClick()
	{
		The.Game.Paused = false;
		Destroy( gameObject );
		HotKeys.InputBlocked = false;
	}
}
