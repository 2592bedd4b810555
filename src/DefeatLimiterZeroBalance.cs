/*
 * Checks the balance on each physics step outside zen mode and ends the game in defeat once it
 * drops below zero; exactly zero is still allowed.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Game/DefeatLimiters/ZeroBalance")]
public class DefeatLimiterZeroBalance : DefeatLimiter {

	protected override void FixedUpdate () {
    base.FixedUpdate ();
    if (!The.ZenMode && The.Game.Money.Value < 0) {
      The.Game.EndWithDefeat (this);
    }
	}

  public override string DefeatMessage {
    get { return Locale.DefeatLimiterZeroBalanceMessage; }
  }
}
