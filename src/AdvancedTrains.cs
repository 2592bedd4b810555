/*
 * Level bonus that counts advanced trains received outside free play. Start runs the base setup
 * and then subscribes to the game's TrainRecieved event, and the LevelBonus overrides compare that
 * count with the configured amount. PercentageValue is true only while the goal is still unmet.
 */
using UnityEngine;

[ AddComponentMenu( "RV3D/Game/LevelBonus/AdvancedTrains" )]
public class AdvancedTrains : LevelBonus
{
	public int amount;
	int recieved;

	protected override void Start()
	{
		base.Start();
		The.Game.TrainRecieved += HandleTrainReceived;
	}

	void HandleTrainReceived (bool advanced, GameObject depot, int specialTrainId)
	{
		// Trains received during free play and ordinary trains are both ignored, so the count
		// stops changing once free play begins.
		if ( The.Game.FreePlay == false && advanced == true )
			recieved++;
	}

	#region implemented abstract members of LevelBonus
	public override bool  PercentageValue   { get { return !Passed; } }
	public override float PassedPart  { get { return recieved; } }
	public override float TotalPart   { get { return amount; } }
	public override string BriefingMessage { get { return amount == 1 ? Locale.LevelBonusAdvancedTrain : string.Format( Locale.LevelBonusAdvancedTrains, amount ); } }
	public override bool  Passed      { get { return recieved >= amount; } }

	public override string       Name  { get { return "AdvancedTrains"; } }
	public override Sprite 		 Icon  { get { return UIRoot.instance.advancedTrainsSprite; } }
	#endregion
}
