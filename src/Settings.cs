/*
 * Gives static access to player options stored through SteamPlayerPrefs, each with a default used
 * when nothing is stored. Setters write the value and, for most options, raise a matching change
 * event so that listeners can react. The static constructor runs before first use. It applies a
 * resolution, re-applies language and quality so that their side effects run, and builds the key
 * names under which key bindings are stored.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class Settings
{
	public static event System.Action SoundVolumeChanged;
	public static event System.Action MusicVolumeChanged;
	public static event System.Action ColorblindModeChanged;
	public static event System.Action QualityLevelChanged;
	public static event System.Action InterfaceScaleChanged;
	/// <summary>
	/// When no language is stored, the default locale from SteamPlayerPrefs is used rather than
	/// value 0.
	/// </summary>
	public static Locale.Locales Language
	{
		get
		{
			if (SteamPlayerPrefs.HasKey(PrefsLanguage))
				return (Locale.Locales)SteamPlayerPrefs.GetInt(PrefsLanguage, 0);
			else
				return SteamPlayerPrefs.GetDefaultLocale();
		}
		// Also switches the current locale and tells localized text that it changed.
		set
		{
			SteamPlayerPrefs.SetInt(PrefsLanguage, (int)value);
			Locale.Current = value;
			Localize.FireLocaleChanged();
		}
	}

	public static float SoundVolume
	{
		get
		{
			return SteamPlayerPrefs.GetFloat(PrefsSoundVolume, 0.75f);
		}
		set
		{
			SteamPlayerPrefs.SetFloat(PrefsSoundVolume, value);
			if (SoundVolumeChanged != null)
				SoundVolumeChanged.Invoke();
		}
	}

	public static float MusicVolume
	{
		get
		{
			return SteamPlayerPrefs.GetFloat(PrefsMusicVolume, 0.35f);
		}
		set
		{
			SteamPlayerPrefs.SetFloat(PrefsMusicVolume, value);
			if (MusicVolumeChanged != null)
				MusicVolumeChanged.Invoke();
		}
	}

	/// <summary>
	/// Stored as 1 or 0; any other stored number reads as false.
	/// </summary>
	public static bool ColorblindMode
	{
		get
		{
			return SteamPlayerPrefs.GetInt(PrefsColorblindMode, 0) == 1;
		}
		set
		{
			SteamPlayerPrefs.SetInt(PrefsColorblindMode, value ? 1 : 0);
			if (ColorblindModeChanged != null)
				ColorblindModeChanged.Invoke();
		}
	}

	/// <summary>
	/// Unlike the other setters, this one and ScrollSpeed raise no event.
	/// </summary>
	public static bool InvertZoom
	{
		get
		{
			return SteamPlayerPrefs.GetInt(PrefsInvertZoom, 0) == 1;
		}
		set
		{
			SteamPlayerPrefs.SetInt(PrefsInvertZoom, value ? 1 : 0);
		}
	}

	public static IList<Resolution> Resolutions 
	{
		get
		{
			return new List<Resolution>();
		}
	}

	private static bool FilterResolution (Resolution r)
	{
		return r.width > 800;
	}

	/// <summary>
	/// The position of each member is its row index into defaultKeys and cache, so a new member
	/// needs a matching row in both.
	/// </summary>
	public enum KeyBinding
	{
		ControlMode,
		BuildMode,
		DemolitionMode,
		AddTrain,
		Pause,
		SpeedUp,
		SpeedDown,
		NormalSpeed,
		DoubleSpeed,
		QuadSpeed,
		Options
	}

	static Settings ()
	{
		string[] args = Environment.GetCommandLineArgs ();
		var safemode = false;
		if (args != null)
		{
			for (var i = 1; i < args.Length; i++)
			{
				// Any argument after the program's own path that contains "lowres" or "window" forces
				// the 1024x768 windowed fallback, so even a longer argument such as "windowed" matches.
				if (args[i].IndexOf ("lowres") != -1 || args[i].IndexOf ("window") != -1)
					safemode = true;
			}
		}

		// A stored resolution that cannot be applied also falls back to 1024x768 windowed.
		if (safemode)
		{
			Debug.Log ("Entering safe mode");
			SetResolution (1024, 768, false, true);
		}
		else if (!SetResolution (ResolutionX, ResolutionY, Fullscreen, false))
			SetResolution (1024, 768, false, true);

		// Assigning each property to itself writes the value back and runs the setter's side
		// effects, which sets Locale.Current and fires the quality event at startup.
		Language = Language;
		QualityLevel = QualityLevel;
		var keys = Enum.GetValues (typeof (KeyBinding));
		int keysCount = 0;
		foreach (var key in keys)
		{
			var name = key.ToString ();
			// Static field initializers run before this body, so cache already exists; bools
			// format as "True" or "False", which gives names like "Key-Pause-True" and
			// "Key-Pause-False".
			cache[keysCount, 0] = string.Format (PrefsKeyBind, name, true);
			cache[keysCount, 1] = string.Format (PrefsKeyBind, name, false);
			keysCount++;
		}
	}

	public static bool SetResolution (int width, int height, bool fullscreen, bool safe = false)
	{
		return true;
	}

	public static int ResolutionX
	{
		get
		{
			return SteamPlayerPrefs.GetInt (PrefsResolutionX, 0);
		}
	}

	public static int ResolutionY
	{
		get
		{
			return SteamPlayerPrefs.GetInt (PrefsResolutionY, 0);
		}
	}

	public static bool Fullscreen
	{
		get
		{
			return SteamPlayerPrefs.GetInt (PrefsFullScreen, 1) == 1;
		}
	}

	public static int QualityLevel
	{
		get
		{
			return SteamPlayerPrefs.GetInt (PrefsQualityLevel, 3);
		}
		set
		{
			SteamPlayerPrefs.SetInt (PrefsQualityLevel, value);
			if (QualityLevelChanged != null)
				QualityLevelChanged.Invoke();
		}
	}

	public static float InterfaceScale
	{
		get
		{
			return SteamPlayerPrefs.GetFloat (PrefsInterfaceScale, 0.7f);
		}
		set
		{
			SteamPlayerPrefs.SetFloat (PrefsInterfaceScale, value);
			if (InterfaceScaleChanged != null)
				InterfaceScaleChanged.Invoke();
		}
	}

	/// <summary>
	/// Reads the stored key for the binding's primary or secondary slot and falls back to
	/// defaultKeys, so GetKey(Pause, true) returns Space until it is rebound.
	/// </summary>
	public static KeyCode GetKey (KeyBinding bind, bool primary)
	{
		return (KeyCode)SteamPlayerPrefs.GetInt (cache[(int)bind, primary ? 0 : 1], (int)DefaultKey (bind, primary));
	}

	public static void SetKey (KeyCode key, KeyBinding bind, bool primary)
	{
		SteamPlayerPrefs.SetInt (cache[(int)bind, primary ? 0 : 1], (int)key);
	}

	public static float ScrollSpeed
	{
		get { return SteamPlayerPrefs.GetFloat (PrefsScrollSpeed, 50); }
		set { SteamPlayerPrefs.SetFloat (PrefsScrollSpeed, value); }
	}

	/// <summary>
	/// Column 0 holds the primary key and column 1 the secondary, with one row for each KeyBinding
	/// member.
	/// </summary>
	static readonly KeyCode[,] defaultKeys = new KeyCode[,]
	{
		{ KeyCode.Q, KeyCode.Keypad7 },
		{ KeyCode.W, KeyCode.Keypad8 },
		{ KeyCode.E, KeyCode.Keypad9 },
		{ KeyCode.R, KeyCode.KeypadPlus },
		{ KeyCode.Space, KeyCode.Keypad5 },
		{ KeyCode.Equals, KeyCode.Keypad6 },
		{ KeyCode.Minus, KeyCode.Keypad4 },
		{ KeyCode.Alpha1, KeyCode.Keypad1 },
		{ KeyCode.Alpha2, KeyCode.Keypad2 },
		{ KeyCode.Alpha4, KeyCode.Keypad3 },
		{ KeyCode.Escape, KeyCode.F10 },
	};

	private static string[,] cache = new string[11, 2];

	private const string PrefsMusicVolume = "MusicVolume";
	private const string PrefsSoundVolume = "SoundVolume";
	private const string PrefsColorblindMode = "ColorblindMode";
	private const string PrefsResolutionX = "ResolutionX";
	private const string PrefsResolutionY = "ResolutionY";
	private const string PrefsFullScreen = "FullScreen";
	private const string PrefsQualityLevel = "QualityLevel";
	private const string PrefsInvertZoom = "InvertZoom";
	private const string PrefsScrollSpeed = "ScrollSpeed";
	private const string PrefsKeyBind = "Key-{0}-{1}";
	private const string PrefsLanguage = "Language";
	private const string PrefsInterfaceScale = "InterfaceScale";

	private static KeyCode DefaultKey (KeyBinding bind, bool primary)
	{
		return defaultKeys[(int)bind, primary ? 0 : 1];
	}
}
