using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/NoPause")]
public class NoPause : LevelBonus
{
	private bool _passed = true;

	public override string BriefingMessage => Locale.LevelBonusNoPause;

	public override bool Passed => _passed;

	public override string Name => "NoPause";

	public override Sprite Icon => UIRoot.instance.noPauseSprite;

	private void Update()
	{
		// A pause during the first second of level time, or once the level has ended (its closing
		// dialog pauses the game), does not fail the bonus.
		if (The.Game.Paused && !The.Game.Ended && The.Game.LevelTime > 1f)
		{
			_passed = false;
		}
	}

	private void TrainCrashed(Train train)
	{
		if (!The.Game.FreePlay)
		{
			_passed = false;
		}
	}
}
