/*
 * Level bonus kept while no rail is removed. Removed and broken rails go to the same handler, and
 * either one outside free play fails the bonus permanently.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/NoRailsRemoving")]
public class NoRailsRemoving : LevelBonus
{
	private bool _passed = true;

	public override string BriefingMessage => Locale.LevelBonusNoRailsRemoving;

	public override bool Passed => _passed;

	public override string Name => "NoRailsRemoving";

	public override Sprite Icon => UIRoot.instance.noRailsRemovingSprite;

	protected override void Start()
	{
		base.Start();
		The.Game.RailRemoved += RailRemoved;
		The.Game.RailBroken += RailRemoved;
	}

	private void RailRemoved()
	{
		if (!The.Game.FreePlay)
		{
			_passed = false;
		}
	}
}
