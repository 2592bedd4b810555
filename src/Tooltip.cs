/*
 * Attaches a hover tooltip to a UI element. The inspector text is a key; its localized string,
 * plus any hotkey names, is shown through the shared TooltipPrototype. Start wires pointer enter
 * and exit into an EventTrigger. Entering schedules a show after 0.7 s and an auto-hide after 5 s,
 * and every hide cancels both pending delays.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class Tooltip : MonoBehaviour {

	public string text;

	private string _originalText;

	private int _timeout = -1;
	private int _hideTimeout = -1;

	void Start ()
	{
		UpdateText();

		var et = GetComponent<EventTrigger>();

		if(et == null) et = gameObject.AddComponent<EventTrigger>();
		if(et.triggers == null) et.triggers = new System.Collections.Generic.List<EventTrigger.Entry>();

		var etEntry = new EventTrigger.Entry();
		etEntry.eventID = EventTriggerType.PointerEnter;
		etEntry.callback.AddListener(OnPointerEnter);
		et.triggers.Add(etEntry);

		etEntry = new EventTrigger.Entry();
		etEntry.eventID = EventTriggerType.PointerExit;
		etEntry.callback.AddListener(OnPointerExit);
		et.triggers.Add(etEntry);
	}

	void UpdateText()
	{
		// Locale must have a static property named Tooltip plus the key. The key is kept from
		// Awake so that a later locale change looks it up again rather than using the translated
		// text.
		var localized = (string)typeof(Locale).GetProperty("Tooltip" + _originalText).GetGetMethod().Invoke(null, null);

		var hotkey = GetComponent<Hotkey>();
		if(hotkey)
		{
			foreach(var key in hotkey.keyBind)
			{
				localized = localized + " [" + KeyBindingPanel.GetKeyName(Settings.GetKey(key, true)) + "]"; 
			}
		}

		text = localized;
	}

	void Awake()
	{
		_originalText = text;
		Localize.LocaleChanged += UpdateText;
	}

	void OnDestroy()
	{
		Localize.LocaleChanged -= UpdateText;
	}

	public void OnPointerDown(BaseEventData data)
	{
		ShowTooltip(0);
	}

	public void OnPointerUp(BaseEventData data)
	{
		HideTooltip(0);
	}

	public void OnPointerEnter(BaseEventData data)
	{
		_timeout = Tweener.Delay(0.7f, ShowTooltip);
		Tweener.Stop(_hideTimeout);
		_hideTimeout = Tweener.Delay(5, HideTooltip);
	}

	public void OnPointerExit(BaseEventData data)
	{
		HideTooltip(0);
	}

	void ShowTooltip(float t)
	{
		var rect = GetComponent<RectTransform>();

		// GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so corners 0
		// and 3 give the prototype the target's bottom edge.
		var corners = new Vector3[4];

		// get corners in worldspace
		rect.GetWorldCorners(corners);

		TooltipPrototype.instance.Show(corners, text);
	}


	void HideTooltip(float t)
	{
		Tweener.Stop(_timeout);
		Tweener.Stop(_hideTimeout);

		_timeout = -1;
		_hideTimeout = -1;

		TooltipPrototype.instance.Hide();
	}
}
