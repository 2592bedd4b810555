/*
 * Base for defeat rules. Each one registers itself in The.Game.DefeatLimiters on Start, and by
 * default it allows winning and has no message.
 */
using UnityEngine;

[AddComponentMenu("")]
public abstract class DefeatLimiter : MonoBehaviour {

  protected virtual void Start () {
    The.Game.DefeatLimiters.Add(this);
  }

	protected virtual void FixedUpdate () {
	}

  public virtual bool AllowWin {
    get { return true; }
  }

  public virtual string DefeatMessage {
    get { return string.Empty; }
  }
}
