/*
 * Level bonus kept while no train crashes. Any crash outside free play clears the flag for good,
 * and nothing sets it back.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/NoCrashes")]
public class NoCrashes : LevelBonus
{
	private bool _passed = true;

	public override string BriefingMessage => Locale.LevelBonusNoCrashes;

	public override bool Passed => _passed;

	public override string Name => "NoCrashes";

	public override Sprite Icon => UIRoot.instance.noCrashesSprite;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainCrashed += TrainCrashed;
	}

	private void TrainCrashed(Train train)
	{
		if (!The.Game.FreePlay)
		{
			_passed = false;
		}
	}
}
