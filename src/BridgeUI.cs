/*
 * Keeps a button on screen above a bridge and passes clicks on to that bridge. Setting Bridge
 * picks either the bridge or the tunnel button among the children, hides the other one, and places
 * the chosen button at once. Update then keeps it above the bridge, clamped inside the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class BridgeUI : MonoBehaviour
{
    private Bridge _bridge;
    private Transform _bridgeUI;
    private Button _button;

    public Bridge Bridge
    {
        get { return _bridge; }
        // Uses _bridgeUI from Awake, so assign this only after Awake has run.
        set
        {
            _bridge = value;
            UpdateType();
            Update();
        }
    }

	void Awake ()
    {
        _bridgeUI = transform;
	}

    void UpdateType()
    {
        var bridge = _bridgeUI.Find ("BridgeButton").GetComponent<Button>();
        var tunnel = _bridgeUI.Find ("TunnelButton").GetComponent<Button>();
        if (_bridge.disableTrainEffects)
        {
            _button = tunnel;
            bridge.gameObject.SetActive (false);
        }
        else
        {
            _button = bridge;
            tunnel.gameObject.SetActive (false);
        }
    }

    public void IconClicked()
    {
        _bridge.Spawn();
    }

    void Update()
    {
        var screenPos = UIUtils.WorldToUI(_bridge.GetComponent<CellAligned>().GetCellsAreaBounds().center + Vector3.up);
        
        float minX = 30;
        float maxX = Screen.width - 30;

        float minY = 2;
        float maxY = Screen.height - 85;

        float x = Mathf.Max(minX, Mathf.Min(maxX, screenPos.x));
        float y = Mathf.Max(minY, Mathf.Min(maxY, screenPos.y));

        // On a 1920-wide screen, an x of 1950 clamps to 1890 and the button is drawn at half
        // alpha.
        var outOfBounds = x != screenPos.x || y != screenPos.y;

        screenPos.x = x;
        screenPos.y = y;
        screenPos.z = 0;

        _bridgeUI.position = screenPos;
        _button.image.color = new Color (1, 1, 1, outOfBounds ? 0.5f : 1);
    }
}
