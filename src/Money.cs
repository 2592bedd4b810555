/*
 * Holds the player's money and shows each change as a floating label that drifts away and fades
 * out. Change adjusts the balance, notifies Changed subscribers with the delta, then spawns a
 * pooled label. Set only overwrites the balance. Amount text comes from Prepare, which groups
 * digits with a non-breaking space, places the dollar sign by language, and caches results until
 * the locale changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("")]
public class Money : MonoBehaviour
{
	public delegate void ChangeDelegate(int amount);

	private struct ShowTextTweenerData
	{
		public Transform textTransform;

		public Text label;

		public Vector3 pos;

		public Vector3 targetPos;
	}

	private int _money;

	private static readonly NumberFormatInfo numFormat;

	public ChangeDelegate Changed;

	private static Dictionary<int, string> _unsignedCache;

	private static Dictionary<int, string> _signedCache;

	static Money()
	{
		numFormat = new NumberFormatInfo();
		_unsignedCache = new Dictionary<int, string>();
		_signedCache = new Dictionary<int, string>();
		numFormat.NumberGroupSeparator = "\u00a0";
		// The format depends on the language, so a change of language drops the cached amounts.
		Localize.LocaleChanged += () =>
		{
			_unsignedCache.Clear();
			_signedCache.Clear();
		};
	}

	/// <summary>
	/// Values below 10000, negatives included, are not grouped. 12345 becomes 12 345 with the
	/// non-breaking separator.
	/// </summary>
	public static string FormatNum(int value)
	{
		if (value < 10000)
		{
			return value.ToString("0", numFormat);
		}
		return value.ToString("0,0", numFormat);
	}

	public void Set(int initial)
	{
		_money = initial;
		// Change ignores a zero delta, so Set raises no Changed event and shows no label.
		Change(0, Vector3.zero);
	}

	public int Value => _money;

	public string StringValue => Prepare(_money, false);

	/// <summary>
	/// Results are cached by the signed value, with separate caches for signed and unsigned text,
	/// until the language changes.
	/// </summary>
	public static string Prepare(int v, bool sign = false)
	{
		string value;
		if (sign)
		{
			if (_signedCache.TryGetValue(v, out value))
			{
				return value;
			}
		}
		else if (_unsignedCache.TryGetValue(v, out value))
		{
			return value;
		}
		// v is replaced by its absolute value below, so the signed original is kept as the cache
		// key.
		int key = v;
		value = ((v < 0) ? "-" : ((sign && v != 0) ? "+" : string.Empty));
		v = Mathf.Abs(v);
		value += FormatNum(v);
		// English puts the sign first: -1500 gives -$1500. Only a leading minus is moved, so a
		// signed 12000 gives $+12 000. Other languages append the sign: 1500$.
		if (Locale.Current == Locale.Locales.English)
		{
			if (value[0] == '-')
			{
				value = "-$" + value.Substring(1);
			}
			else
			{
				value = "$" + value;
			}
		}
		else
		{
			value += "$";
		}
		if (sign)
		{
			_signedCache[key] = value;
		}
		else
		{
			_unsignedCache[key] = value;
		}
		return value;
	}

	private void AddText(Vector3 pos, string text, Color color, bool up)
	{
		pos = UIUtils.WorldToUI(pos);
		// The label drifts 40 to 55 UI units, upward for gains and downward otherwise.
		Vector3 targetPos = pos + ((!up) ? Vector3.down : Vector3.up) * (UnityEngine.Random.value * 15f + 40f);
		Transform labelTransform = Pool.Create(UIRoot.instance.moneyChangeLabelPrefab).transform;
		labelTransform.SetParent(UIRoot.instance.textsLayer, false);
		Text label = labelTransform.GetComponent<Text>();
		label.text = text;
		label.color = color;
		labelTransform.position = pos;
		ShowTextTweenerData userData = new ShowTextTweenerData
		{
			textTransform = labelTransform,
			label = label,
			pos = pos,
			targetPos = targetPos
		};
		// Runs for two seconds. The pooled label is recycled on the tween's last step.
		Tweener.Start(2f, ShowTextTweener, null, null, userData);
	}

	private void ShowTextTweener(float t, Tweener.Info info)
	{
		ShowTextTweenerData data = (ShowTextTweenerData)info.userData;
		data.textTransform.position = Vector3.Lerp(data.pos, data.targetPos, t);
		Color color = data.label.color;
		// Alpha falls from 1 to 0 along a circular ease-in, so the fade speeds up toward the end.
		color.a = 1f - Tweener.CircEaseIn(t);
		data.label.color = color;
		if (info.last)
		{
			Pool.Recycle(data.textTransform.gameObject);
		}
	}

	public void Change(int delta, Vector3 eventPos)
	{
		// Subscribers are notified before the label appears. Gains are green and rise; losses are
		// red and fall.
		if (delta != 0)
		{
			_money += delta;
			if (Changed != null)
			{
				Changed(delta);
			}
			bool gain = delta > 0;
			AddText(eventPos, Prepare(delta, true), gain ? new Color(0f, 0.8f, 0f) : new Color(1f, 0.2f, 0.2f), gain);
		}
	}

	public void ShowNoFunds(Vector3 eventPos)
	{
		AddText(eventPos, Locale.NotEnoughFunds, new Color(1f, 0.2f, 0.2f), false);
	}
}
