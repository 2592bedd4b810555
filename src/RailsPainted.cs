/*
 * Level bonus counted toward a target number of rails. Progress is the size of the game's rail
 * list over amount, and the bonus passes once that ratio reaches 1.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/RailsPainted")]
public class RailsPainted : LevelBonus
{
	public int amount;

	private int _railsCount;

	/// <summary>
	/// Shown as a progress meter until passed, then as the pass sprite.
	/// </summary>
	public override bool PercentageValue => !Passed;

	public override float PassedPart
	{
		get
		{
			if (!The.Game.FreePlay)
			{
				// Outside free play the count tracks the live rail list; in free play it keeps the
				// last count.
				_railsCount = The.Game.Rails.Count;
			}
			return _railsCount;
		}
	}

	public override float TotalPart => amount;

	public override string BriefingMessage => string.Format(Locale.LevelBonusRailsPainted, amount);

	public override bool Passed => PassedPart / TotalPart >= 1f;

	public override string Name => "RailsPainted";

	public override Sprite Icon => UIRoot.instance.railsPaintedSprite;
}
