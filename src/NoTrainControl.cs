/*
 * Level bonus kept while the player never stops a train. The game's train-stopped event outside
 * free play fails it, and nothing restores it.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/NoTrainControl")]
public class NoTrainControl : LevelBonus
{
	private bool _passed = true;

	public override string BriefingMessage => Locale.LevelBonusNoTrainControl;

	public override bool Passed => _passed;

	public override string Name => "NoTrainControl";

	public override Sprite Icon => UIRoot.instance.noTrainControlSprite;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainStopeed += HandleTrainStopeed;
	}

	private void HandleTrainStopeed()
	{
		if (!The.Game.FreePlay)
		{
			_passed = false;
		}
	}
}
