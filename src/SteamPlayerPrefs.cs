/*
 * Key-value storage with a PlayerPrefs-like API that picks its source on each call. It uses
 * in-memory float, int and string dictionaries when _steamAvailable and _useCloudSave are both
 * true, and PlayerPrefs otherwise. Every public accessor first calls Load, which does its work
 * once until TryToReinitializeIfNeeded clears _initialized, and which turns cloud saving off when
 * the command line contains --nosteamcloud. Setters always write PlayerPrefs as well, so a local
 * copy exists in both modes, while getters read only from the selected source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

static public class SteamPlayerPrefs
{
    /// <summary>
    /// Only clears the flag. The next accessor repeats Load, though Load returns early while
    /// _steamAvailable is true.
    /// </summary>
    public static void TryToReinitializeIfNeeded()
    {
        _initialized = false;
    }

    public static bool UseCloudSave
    {
        get
        {
            return _useCloudSave;
        }
    }

    const string fileName = "./train-valley-storage.txt";

    const int maxFileSize = 8 * 1024 * 1024;

    /// <summary>
    /// Each value type has its own dictionary, so one name can hold a float, an int and a string at
    /// once; HasKey checks all three.
    /// </summary>
    static Dictionary<string, float> _floatValues = new Dictionary<string, float>();
    static Dictionary<string, int> _intValues = new Dictionary<string, int>();
    static Dictionary<string, string> _stringValues = new Dictionary<string, string>();

    static bool _initialized = false;
    static bool _steamAvailable = false;

    static bool _useCloudSave = true;

    public static bool HasKey(string name)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            return _floatValues.ContainsKey(name) || _intValues.ContainsKey(name) || _stringValues.ContainsKey(name);
        }
        return PlayerPrefs.HasKey(name);
    }

    public static void SetFloat(string name, float value)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            _floatValues[name] = value;
            Save();
        }
        PlayerPrefs.SetFloat(name, value);
        // PlayerPrefs.Save writes preferences to disk on every set, even when the dictionaries are
        // in use.
        PlayerPrefs.Save();
    }

    public static float GetFloat(string name)
    {
        return GetFloat(name, 0.0f);
    }

    public static float GetFloat(string name, float deflt)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            if (_floatValues.ContainsKey(name))
            {
                return _floatValues[name];
            }
            return deflt;
        }
        return PlayerPrefs.GetFloat(name, deflt);
    }

    public static void SetInt(string name, int value)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            _intValues[name] = value;
            Save();
        }
        PlayerPrefs.SetInt(name, value);
        PlayerPrefs.Save();
    }

    public static int GetInt(string name)
    {
        return GetInt(name, 0);
    }

    public static int GetInt(string name, int deflt)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            if (_intValues.ContainsKey(name))
            {
                return _intValues[name];
            }
            return deflt;
        }
        return PlayerPrefs.GetInt(name, deflt);
    }

    public static void SetString(string name, string value)
    {
        Load();
        if (_steamAvailable && _useCloudSave)
        {
            _stringValues[name] = value;
            Save();
        }
        PlayerPrefs.SetString(name, value);
        PlayerPrefs.Save();
    }

    public static string GetString(string name)
    {
        return GetString(name, string.Empty);
    }

    /// <summary>
    /// forceLocal reads PlayerPrefs even in cloud mode. In cloud mode without it, a missing key
    /// returns deflt without falling back to PlayerPrefs.
    /// </summary>
    public static string GetString(string name, string deflt, bool forceLocal = false)
    {
        Load();
        if (_steamAvailable && _useCloudSave && !forceLocal)
        {
            if (_stringValues.ContainsKey(name))
            {
                return _stringValues[name];
            }
            return deflt;
        }
        return PlayerPrefs.GetString(name, deflt);
    }

    /// <summary>
    /// Compares each Locale.translation entry's STEAM_ID value with the environment's LocaleId,
    /// ignoring case, and returns the first matching key. Both an exception and no match give
    /// English.
    /// </summary>
    static public Locale.Locales GetDefaultLocale()
    {
        Load();
        try
        {
            string steamLocaleId = Vnd.Env.Gog.GogEnvironment.Instance.LocaleId;

            foreach (var item in Locale.translation)
            {
                if (item.Value["STEAM_ID"].Equals(steamLocaleId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return item.Key;
                }
            }
        }
        catch
        {
        }
        return Locale.Locales.English;
    }

    static void Load()
    {
        if (_steamAvailable)
        {
            return;
        }
        if (_initialized)
        {
            return;
        }
        _initialized = true;

        var args = Environment.GetCommandLineArgs();

        // args is a string array, which satisfies the IList parameter of It.Contains. Once
        // switched off, cloud saving stays off for the process, since nothing here sets it back.
        if (args != null && It.Contains(args, "--nosteamcloud"))
        {
            _useCloudSave = false;
        }
    }

    static void Save()
    {
    }

    public static bool IsSteamAvailable
    {
        get
        {
            Load();
            return _steamAvailable;
        }
    }
}
