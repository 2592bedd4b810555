/*
 * Level bonus that adds up the amounts reported by the game's ObjectsDestroyed event outside free
 * play, and passes once the total reaches moneyAmount. The briefing shows that target through
 * Money.Prepare.
 */
using UnityEngine;

[ AddComponentMenu( "RV3D/Game/LevelBonus/DestroyObjects" )]
public class DestroyObjects : LevelBonus
{
	public int moneyAmount;
	int moneyDestroyed;

	protected override void Start()
	{
		base.Start();
		The.Game.ObjectsDestroyed += HandleObjectDestroyed;
	}

	void HandleObjectDestroyed ( int amount )
	{
		// Each event's amount is added as given, so one large destruction can meet the whole goal
		// at once.
		if ( The.Game.FreePlay == false )
			moneyDestroyed += amount;
	}

	#region implemented abstract members of LevelBonus
	public override bool  PercentageValue   { get { return !Passed; } }
	public override float PassedPart		{ get { return moneyDestroyed; } }
	public override float TotalPart			{ get { return moneyAmount; } }
	public override string BriefingMessage	{ get { return string.Format( Locale.LevelBonusDestroyObjects, Money.Prepare(moneyAmount, false) ); } }
	public override bool Passed				{ get { return moneyDestroyed >= moneyAmount; } }

	public override string       Name		{ get { return "DestroyObjects"; } }
	public override Sprite 		 Icon 		{ get { return UIRoot.instance.destroyObjectsSprite; } }
	#endregion
}
