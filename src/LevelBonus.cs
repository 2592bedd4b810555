/*
 * Base class for level bonus objectives. Each bonus registers itself with the game on Start, then
 * on every physics step copies its state onto its toolbar entry. Subclasses supply Passed, the
 * text and the icon; counted goals also supply PercentageValue, PassedPart and TotalPart. A
 * bonus's position in the game's bonus list is also its toolbar index, so the toolbar's bonusInfos
 * must follow the order in which bonuses start. In Zen mode the component destroys itself instead
 * of registering.
 */
using UnityEngine;

public abstract class LevelBonus : MonoBehaviour
{
	public static bool UpdateRequired;

	private int _index;

	private bool _wasPassed;

	private bool _wasFailed;

	public abstract string BriefingMessage
	{
		get;
	}

	public abstract bool Passed
	{
		get;
	}

	public abstract Sprite Icon
	{
		get;
	}

	public abstract string Name
	{
		get;
	}

	protected virtual void Start()
	{
		if (!The.ZenMode)
		{
			_index = The.Game.LevelBonuses.Count;
			The.Game.LevelBonuses.Add(this);
			_wasPassed = Passed;
			_wasFailed = !Passed;
		}
		else
		{
			Object.Destroy(this);
		}
	}

	private float _prevPassesPart = float.NaN;

	protected virtual void FixedUpdate()
	{
		if (!The.Game.FreePlay)
		{
			SideScreenBonusInfo sideScreenBonusInfo = UIRoot.instance.toolbar.bonusInfos[_index];
			// A cheated game is treated as not passed, whatever the subclass reports.
			bool passed = Passed && !The.Game.Cheated;
			if (PercentageValue)
			{
				// Maps progress onto 0 to 30 steps. For example, 6 of 20 gives 0.3 * 30 = 9, which
				// shows progressSprites[8]. Zero hides the indicator, and a cheated game always
				// gives zero.
				int progressStep = Mathf.RoundToInt((!The.Game.Cheated) ? (Mathf.Clamp01(PassedPart / TotalPart) * 30f) : 0f);
				if (progressStep == 0)
				{
					sideScreenBonusInfo.progress.gameObject.SetActive(false);
				}
				else
				{
					sideScreenBonusInfo.progress.gameObject.SetActive(true);
					sideScreenBonusInfo.progress.sprite = UIRoot.instance.progressSprites[progressStep - 1];
				}
				if (The.Game.Cheated && !_wasFailed)
				{
					_wasFailed = true;
					sideScreenBonusInfo.PlayAnimation(true);
				}
			}
			else if (passed)
			{
				sideScreenBonusInfo.progress.gameObject.SetActive(true);
				sideScreenBonusInfo.progress.sprite = UIRoot.instance.progressPassedSprite;
			}
			else
			{
				sideScreenBonusInfo.progress.gameObject.SetActive(true);
				sideScreenBonusInfo.progress.sprite = UIRoot.instance.progressFailedSprite;
			}
			if (!_wasPassed && passed)
			{
				_wasPassed = true;
				sideScreenBonusInfo.PlayAnimation(false);
			}
			// Counted goals animate a failure only on cheating, handled above. Other goals play
			// the failure animation and report to Steam stats once.
			if (!_wasFailed && !passed && !PercentageValue)
			{
				_wasFailed = true;
				sideScreenBonusInfo.PlayAnimation(true);
				SteamStats.QuestFailed();
			}
			// _prevPassesPart starts as NaN, which equals nothing, so the first step always raises
			// the shared static UpdateRequired. Nothing here clears it.
			if (_prevPassesPart != PassedPart)
			{
				_prevPassesPart = PassedPart;
				UpdateRequired = true;
			}
		}
	}

	public virtual bool PercentageValue => false;

	public virtual float PassedPart => 0f;

	public virtual float TotalPart => 0f;
}
