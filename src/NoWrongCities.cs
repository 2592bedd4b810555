/*
 * Level bonus kept while no train reaches a wrong city. The first such arrival outside free play
 * fails it for the rest of the level.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/NoWrongCities")]
public class NoWrongCities : LevelBonus
{
	private bool _passed = true;

	public override string BriefingMessage => Locale.LevelBonusNoWrongCities;

	public override bool Passed => _passed;

	public override string Name => "NoWrongCities";

	public override Sprite Icon => UIRoot.instance.noWrongCitiesSprite;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainArrivedWrongCity += HandleTrainArrivedWrongCity;
	}

	private void HandleTrainArrivedWrongCity()
	{
		if (!The.Game.FreePlay)
		{
			_passed = false;
		}
	}
}
