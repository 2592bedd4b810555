/*
 * Turns key releases into game commands. Each binding maps to an action, and Update checks both
 * the primary and the secondary key of every binding each frame. While InputBlocked is set, only
 * Options runs, so an open menu can still be closed by key. The speed actions step through 1x, 2x
 * and 4x and pause.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("")]
public class HotKeys : MonoBehaviour
{
	private Dictionary<Settings.KeyBinding, Action> _hotKeys;
	/// <summary>
	/// This static flag is set while MenuDialog is open and cleared when it closes.
	/// </summary>
	[HideInInspector]
	public static bool InputBlocked;

	private void Start()
	{
		FillHotKeys();
	}

	private void FillHotKeys()
	{
		_hotKeys = new Dictionary<Settings.KeyBinding, Action>();
		_hotKeys[Settings.KeyBinding.ControlMode] = ControlMode;
		_hotKeys[Settings.KeyBinding.BuildMode] = BuildMode;
		_hotKeys[Settings.KeyBinding.DemolitionMode] = DemolitionMode;
		_hotKeys[Settings.KeyBinding.AddTrain] = AddTrain;
		_hotKeys[Settings.KeyBinding.NormalSpeed] = NormalSpeed;
		_hotKeys[Settings.KeyBinding.DoubleSpeed] = DoubleSpeed;
		_hotKeys[Settings.KeyBinding.QuadSpeed] = QuadSpeed;
		_hotKeys[Settings.KeyBinding.Pause] = Pause;
		_hotKeys[Settings.KeyBinding.SpeedUp] = SpeedUp;
		_hotKeys[Settings.KeyBinding.SpeedDown] = SpeedDown;
		_hotKeys[Settings.KeyBinding.Options] = Options;
	}

	private void ControlMode()
	{
		The.Game.InteractionMode = InteractionMode.PathControl;
	}

	private void BuildMode()
	{
		The.Game.InteractionMode = InteractionMode.RailPainting;
	}

	private void DemolitionMode()
	{
		The.Game.InteractionMode = InteractionMode.ObjectsErasing;
	}

	private void AddTrain()
	{
		// Only the first add-train button's interactable state gates the shortcut.
		if (UIRoot.instance.toolbar.addTratinButton[0].interactable)
		{
			UIRoot.instance.toolbar.AddTrainButtonClick();
		}
	}

	private void NormalSpeed()
	{
		The.Game.Paused = false;
		The.Game.SpeedMultiplier = 1;
	}

	private void DoubleSpeed()
	{
		The.Game.Paused = false;
		The.Game.SpeedMultiplier = 2;
	}

	private void QuadSpeed()
	{
		The.Game.Paused = false;
		The.Game.SpeedMultiplier = 4;
	}

	private void Pause()
	{
		The.Game.Paused = !The.Game.Paused;
		// WasPaused is set on every toggle, whether the game was paused or unpaused.
		The.Game.WasPaused = true;
	}

	private void SpeedUp()
	{
		if (The.Game.Paused)
		{
			The.Game.Paused = false;
			The.Game.SpeedMultiplier = 1;
			return;
		}
		// 2 is checked before 1, so 1x moves only to 2x in one press. A press at 4x changes
		// nothing.
		if (The.Game.SpeedMultiplier == 2)
		{
			The.Game.SpeedMultiplier = 4;
		}
		if (The.Game.SpeedMultiplier == 1)
		{
			The.Game.SpeedMultiplier = 2;
		}
	}

	private void SpeedDown()
	{
		// A press at 1x pauses but keeps the multiplier at 1. The checks run upward from 1, so 4x
		// only drops to 2x instead of falling further.
		if (The.Game.SpeedMultiplier == 1)
		{
			The.Game.Paused = true;
		}
		if (The.Game.SpeedMultiplier == 2)
		{
			The.Game.SpeedMultiplier = 1;
		}
		if (The.Game.SpeedMultiplier == 4)
		{
			The.Game.SpeedMultiplier = 2;
		}
	}

	private void Options()
	{
		// The options dialog closes first, then the menu. Only when neither is open does the key
		// open the menu.
		if (OptionsDialog.Visible)
		{
			OptionsDialog.Hide();
		}
		else if (MenuDialog.Visible)
		{
			MenuDialog.Hide();
		}
		else
		{
			MenuDialog.Show(UIRoot.instance.dialogsLayer);
		}
	}

	private void Update()
	{
		foreach (var key in _hotKeys)
		{
			if (Input.GetKeyUp(Settings.GetKey(key.Key, true)) || Input.GetKeyUp(Settings.GetKey(key.Key, false)))
			{
				if (!InputBlocked || key.Key == Settings.KeyBinding.Options)
				{
					key.Value();
				}
			}
		}
	}
}
