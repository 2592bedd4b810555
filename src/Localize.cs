/*
 * Sets a label from a Locale static property named by text, using reflection. Every instance
 * re-applies its text when FireLocaleChanged runs. An empty text skips the work, and a missing
 * property is caught and logged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Localize : MonoBehaviour
{
	public Text label;
	public string text;
	public static event Action LocaleChanged;

	public static void FireLocaleChanged()
	{
		if (LocaleChanged != null)
		{
			LocaleChanged();
		}
	}

	private void Awake()
	{
		ProcessLocale();
		LocaleChanged += ProcessLocale;
	}

	public void ProcessLocale()
	{
		if (text != string.Empty)
		{
			if (label == null)
			{
				label = GetComponent<Text>();
			}
			try
			{
				label.text = (string)typeof(Locale).GetProperty(text).GetGetMethod().Invoke(null, null);
			}
			catch
			{
				Debug.LogError("<" + text + "> is not localized.");
			}
		}
	}

	private void OnDestroy()
	{
		LocaleChanged -= ProcessLocale;
	}
}
