/*
 * Edits one key binding in the options dialog through two fields, one for the primary key and one
 * for the secondary key. Clicking a field starts capture for that slot, and clicking either field
 * again cancels it. While capturing, Update stores the first released keyboard key and refreshes
 * both labels. The labels are also refreshed each time the options dialog is shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class KeyBindingPanel : MonoBehaviour
{
	public Settings.KeyBinding keyBinding;
	public Localize title;
	public Image field1;
	public Image field2;
	public Text value1;
	public Text value2;
	private bool _editing;
	private bool _editingPrimary;
	public Sprite inactiveSprite;
	public Sprite activeSprite;

	private void Start()
	{
		OptionsDialog.Shown += OnOptionsShown;
		OnOptionsShown();
	}

	private void OnDestroy()
	{
		OptionsDialog.Shown -= OnOptionsShown;
	}

	public static string GetKeyName(KeyCode key)
	{
		// Examples: "Alpha1" becomes "1", "Keypad5" becomes "NUM 5", "Minus" becomes "-", and None
		// becomes blank.
		string s = key.ToString();
		if (s.StartsWith("Alpha"))
		{
			s = s.Substring(5);
		}
		if (s == "None")
		{
			s = string.Empty;
		}
		if (s.StartsWith("Keypad"))
		{
			s = "NUM " + s.Substring(6);
		}
		if (s == "Minus")
		{
			s = "-";
		}
		if (s == "Equals")
		{
			s = "=";
		}
		return s;
	}

	private void OnOptionsShown()
	{
		value1.text = GetKeyName(Settings.GetKey(keyBinding, true));
		value2.text = GetKeyName(Settings.GetKey(keyBinding, false));
	}

	public void OnField1Click()
	{
		if (_editing)
		{
			_editing = false;
		}
		else
		{
			_editing = true;
			_editingPrimary = true;
		}
		UpdateImages();
	}

	public void OnField2Click()
	{
		if (_editing)
		{
			_editing = false;
		}
		else
		{
			_editing = true;
			_editingPrimary = false;
		}
		UpdateImages();
	}

	private void UpdateImages()
	{
		field1.sprite = inactiveSprite;
		field2.sprite = inactiveSprite;
		if (_editing)
		{
			if (_editingPrimary)
			{
				field1.sprite = activeSprite;
			}
			else
			{
				field2.sprite = activeSprite;
			}
		}
		// The image type is set to Sliced again after each sprite swap.
		field1.type = Image.Type.Sliced;
		field2.type = Image.Type.Sliced;
	}

	private void Update()
	{
		if (_editing)
		{
			var keys = Utils.KeysUp();
			for (var i = 0; i < keys.Count; ++i)
			{
				var key = keys[i];
				// In Unity's KeyCode enum, mouse and joystick codes come after Mouse0, so only
				// keyboard keys can be bound.
				if (key < KeyCode.Mouse0)
				{
					Settings.SetKey(key, keyBinding, _editingPrimary);
					OnOptionsShown();
					_editing = false;
					UpdateImages();
					break;
				}
			}
		}
	}
}
