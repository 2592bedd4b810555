/*
 * Mirror of DestroyObjects: it tracks the same ObjectsDestroyed total, but the bonus holds while
 * that total stays at or below moneyAmount. Progress reports the allowance that remains.
 */
using UnityEngine;

[ AddComponentMenu( "RV3D/Game/LevelBonus/DoNotDestroyObjects" )]
public class DoNotDestroyObjects : LevelBonus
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
		if ( The.Game.FreePlay == false )
			moneyDestroyed += amount;
	}

	#region implemented abstract members of LevelBonus
	/// <summary>
	/// A percentage is shown only after some destruction has happened and while the total is still
	/// within the limit.
	/// </summary>
	public override bool  PercentageValue   { get { return moneyDestroyed > 0 && moneyDestroyed <= moneyAmount; } }
	/// <summary>
	/// The remaining allowance is clamped at zero, so with moneyAmount 1000 and 1200 destroyed it
	/// reports 0 rather than -200.
	/// </summary>
	public override float PassedPart		{ get { return Mathf.Max(0, moneyAmount - moneyDestroyed); } }
	public override float TotalPart			{ get { return moneyAmount; } }
	public override string BriefingMessage { get { return string.Format( Locale.LevelBonusDoNotDestroyObjects, Money.Prepare(moneyAmount, false) ); } }
	public override bool Passed				{ get { return moneyDestroyed <= moneyAmount; } }

	public override string       Name		{ get { return "DoNotDestroyObjects"; } }
	public override Sprite 		 Icon 		{ get { return UIRoot.instance.doNotDestroyObjectsSprite; } }
	#endregion
}
