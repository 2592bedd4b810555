/*
 * Shows the running cost of the rail being painted and, while ShowButton is set, a confirm button
 * for a closed or open path. Setting ShowButton hides both buttons and restarts both animated
 * backgrounds. Update reveals the matching button only once its background animation is no longer
 * active. Clicking either button clears ShowButton and calls Approve on the painter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PaintingPrice : MonoBehaviour {
	public IgnorePointerEvents ignorePointerEvents;

	public Image priceImage;
	public AnimatedImage background;
	public AnimatedImage backgroundIOSConnected;
	public AnimatedImage backgroundIOSDisconnected;
	public Button connectedButton;
	public Button disconnectedButton;

	private bool _closed = false;
	/// <summary>
	/// Becoming closed restarts the background animation, while an open state stops it and holds
	/// frame 0 on every assignment.
	/// </summary>
	public bool Closed { get { return _closed; } set {
			if (_closed != value) {
				_closed = value;
				if (_closed) {
					background.RestartAnimation();
				}
			}
			if (!_closed) {
				background.Active = false;
				background.ForceFrame = 0;
			}
		}
	}

	private bool _showButton = false;
	public bool ShowButton {
		get { return _showButton; }
		set {
			_showButton = value;
			backgroundIOSConnected.gameObject.SetActive(value && Closed);
			backgroundIOSDisconnected.gameObject.SetActive(value && !Closed);
			connectedButton.gameObject.SetActive(false);
			disconnectedButton.gameObject.SetActive(false);
			// Pointer raycasts are refused until Update reveals a button.
			ignorePointerEvents.isRaycastLocationValid = false;
			backgroundIOSConnected.RestartAnimation();
			backgroundIOSDisconnected.RestartAnimation();
		}
	}

	public Text label;

	private int _prevPrice = -1;
	void Update() {
		if (!The.ZenMode) {
			var price = The.Game.Painter.TotalPrice;
			// The label is rebuilt only when the total changes, and the amount shown is the
			// negated price.
			if (_prevPrice != price) {
				label.text = Money.Prepare(-price, true);
				_prevPrice = price;
			}
		}

		var isLocked = Closed ? backgroundIOSConnected.Active : backgroundIOSDisconnected.Active;
		if (_showButton && !isLocked && !connectedButton.gameObject.activeSelf && !disconnectedButton.gameObject.activeSelf) {
			if (Closed) {
				connectedButton.gameObject.SetActive(true);
			}
			else {
				disconnectedButton.gameObject.SetActive(true);
			}
			ignorePointerEvents.isRaycastLocationValid = true;
		}
	}

	void Start() {
		if (The.ZenMode) {
			// In zen mode, Update never changes the label, so it stays at zero.
			label.text = Money.Prepare(0, false);
		}
	}

	public void OnConnectedButtonClick() {
		ShowButton = false;
		The.Game.Painter.Approve();
	}

	public void OnDisconnectedButtonClick() {
		ShowButton = false;
		The.Game.Painter.Approve();
	}
}
