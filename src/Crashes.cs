/*
 * Level bonus that counts train crashes reported through the game's TrainCrashed event outside
 * free play, and passes once the count reaches amount.
 */
using UnityEngine;

[ AddComponentMenu( "RV3D/Game/LevelBonus/CrashTrains" )]
public class Crashes : LevelBonus
{
	public int amount;
	int crashed;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainCrashed += HandleTrainCrashed;
	}

	void HandleTrainCrashed ( Train train )
	{
		if ( The.Game.FreePlay == false )
			crashed++;
	}

	#region implemented abstract members of LevelBonus
	public override bool  PercentageValue   { get { return !Passed; } }
	public override float PassedPart	    { get { return crashed; } }
	public override float TotalPart		    { get { return amount; } }
	/// <summary>
	/// The briefing always uses the single plural format string, even when amount is 1.
	/// </summary>
	public override string BriefingMessage  { get { return string.Format( Locale.LevelBonusCrashes, amount ); } }
	public override bool  Passed			{ get { return crashed >= amount; } }

	public override string       Name		{ get { return "Crashes"; } }
	public override Sprite 		 Icon 		{ get { return UIRoot.instance.crashesSprite; } }
	#endregion
}
