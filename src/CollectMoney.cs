/*
 * Level bonus that adds up positive money changes from the game's Money.Changed event outside free
 * play and compares the sum with amount. Spending never lowers progress.
 */
using UnityEngine;

[ AddComponentMenu( "RV3D/Game/LevelBonus/CollectMoney" )]
public class CollectMoney : LevelBonus
{
	public int amount;
	int moneyCollected;

	protected override void Start()
	{
		base.Start();
		The.Game.Money.Changed += HandleMoneyChanged;
	}

	void HandleMoneyChanged( int delta )
	{
		// Only gains count, so changes of +300, -200 and +100 give a total of 400, not 200.
		if ( delta > 0 && The.Game.FreePlay == false )
			moneyCollected += delta;
	}

	#region implemented abstract members of LevelBonus
	public override bool  PercentageValue   { get { return !Passed; } }
	public override float PassedPart				{ get { return moneyCollected; } }
	public override float TotalPart					{ get { return amount; } }
	public override string BriefingMessage 		{ get { return string.Format( Locale.LevelBonusCollectMoney, Money.Prepare(amount, false) ); } }
	public override bool Passed					{ get { return moneyCollected >= amount; } }

	public override string       Name				{ get { return "CollectMoney"; } }
	public override Sprite 		 Icon 			{ get { return UIRoot.instance.collectMoneySprite; } }
	#endregion
}
