/*
 * Ends the game in defeat when a crashed train has a nonzero SpecialTrainId; crashes of other
 * trains are ignored.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/DefeatLimiters/SpecialTrainCrashed")]
public class DefeatLimiterSpecialTrainCrashed : DefeatLimiter {

  protected override void Start () {
    base.Start ();
    The.Game.TrainCrashed += TrainCrashed;
  }

  void TrainCrashed (Train train) {
    if (train.SpecialTrainId != 0) {
      The.Game.EndWithDefeat(this);
    }
  }

  public override string DefeatMessage {
    get { return Locale.DefeatLimiterSpecialTrainCrashedMessage; }
  }
}
