/*
 * Level bonus that counts trains arriving at a wrong city outside free play. It passes once the
 * count reaches amount, and shows count over amount as progress until then.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/WrongCities")]
public class WrongCities : LevelBonus
{
	public int amount;

	private int wrongCities;

	public override bool PercentageValue => !Passed;

	public override float PassedPart => wrongCities;

	public override float TotalPart => amount;

	public override string BriefingMessage => string.Format(Locale.LevelBonusWrongCities, amount);

	public override bool Passed => wrongCities >= amount;

	public override string Name => "WrongCities";

	public override Sprite Icon => UIRoot.instance.wrongCitiesSprite;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainArrivedWrongCity += TrainArrivedWrongCity;
	}

	private void TrainArrivedWrongCity()
	{
		if (!The.Game.FreePlay)
		{
			// Arrivals keep counting after the goal is met, and Passed stays true because it only
			// compares the count with amount.
			wrongCities++;
		}
	}
}
