/*
 * Level bonus passed once total spending reaches amount. It sums every negative money change that
 * Money.Changed reports outside free play, and shows the sum as progress until passed.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/LevelBonus/SpendMoney")]
public class SpendMoney : LevelBonus
{
	public int amount;

	private int moneySpent;

	public override bool PercentageValue => !Passed;

	public override float PassedPart => moneySpent;

	public override float TotalPart => amount;

	public override string BriefingMessage => string.Format(Locale.LevelBonusSpendMoney, Money.Prepare(amount, false));

	public override bool Passed => moneySpent >= amount;

	public override string Name => "SpendMoney";

	public override Sprite Icon => UIRoot.instance.spendMoneySprite;

	protected override void Start()
	{
		base.Start();
		The.Game.Money.Changed += HandleMoneyChanged;
	}

	private void HandleMoneyChanged(int delta)
	{
		if (!The.Game.FreePlay && delta < 0)
		{
			// A delta of -250 adds 250; gains never reduce the total.
			moneySpent -= delta;
		}
	}
}
