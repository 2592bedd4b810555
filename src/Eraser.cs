/*
 * Removes deletables and rails from grid cells, charging penalties and paying rail refunds through
 * The.Game.Money, and plays a pooled bulldozer animation that fires a callback when it ends.
 * Composite erasures run their parts with money and visuals off, then call ShowVisual once with
 * the netted amount: penalties come back negative and refunds positive. In erasing mode, Update
 * also labels the cell under the cursor with its price.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("")]
public class Eraser : MonoBehaviour {

  public delegate void ObjectsDestroyed(int price);

  /// <summary>
  /// One running bulldozer animation, holding its start time and place, its heading, and the
  /// callback run when it ends.
  /// </summary>
  private struct Holder {
    public GameObject go;
    public float startTime;
    public Vector3 pos;
    public float angle;
    public It.Action callback;

    public Holder (GameObject go, float startTime, Vector3 pos, float angle, It.Action callback) {
      this.go = go;
      this.startTime = startTime;
      this.pos = pos;
      this.angle = angle;
      this.callback = callback;
    }
  }

  private GameObject _uiRoot;

  public float MaxDestroyedObjectPrice;
  public float DestroyCosts;

  List<Holder> _holders = new List<Holder>();

  void Update () {
    // The index advances only when nothing was removed, so RemoveAt does not skip the next holder.
    for (int i = 0; i < _holders.Count; ) {
      var holder = _holders[i];
      float dt = The.Game.LevelTime - holder.startTime;
      // The offset -cos(3·dt) sways the bulldozer along its heading: it starts at -1, reaches +1
      // near dt≈1.05 s, and the bulldozer is removed after 3 s.
      float offs = -Mathf.Cos(dt * 3f);
      holder.go.transform.position = holder.pos + new Vector3(offs * Mathf.Cos(holder.angle), 0f, offs * Mathf.Sin(holder.angle));
      if (dt > 3.0f) {
        Pool.Recycle(holder.go);
        _holders.RemoveAt(i);
        if (holder.callback != null) {
          holder.callback();
        }
      } else {
        i++;
      }
    }
    if (!The.ZenMode && The.Game.InteractionMode == InteractionMode.ObjectsErasing) {
      DrawDeletablesNearCursor(showPriceForRails: true);
    }
  }

  void ShowBulldoser (Vector3 position, It.Action callback) {
    var go = Pool.Create<GameObject>(ResourceRefs.instance.bulldoser);
    var angle = (UnityEngine.Random.value * Mathf.PI * 2.0f);
    go.transform.position = Vector3.zero;
    go.transform.rotation = Quaternion.LookRotation(new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)));
    // Effects created during a pause are paused as well, so they do not play while the game is
    // frozen.
    if (The.Game.Paused) {
      List<ParticleSystem> psys = go.transform.FindChildrenOfType<ParticleSystem>();
      for (int i = 0; i < psys.Count; i++) {
        ParticleSystem s = psys[i];
        The.Game.PauseParticleSystem(s);
      }
    }
    _holders.Add(new Holder(go, The.Game.LevelTime, position, angle, callback));
  }

  public void ShowVisual (Vector3 position, int money, bool grabMoney, bool showBulldoser, It.Action callback) {
    // money is signed, with negative values charging and positive values paying; ObjectsDestroyed
    // receives the charge as a positive amount.
    if (grabMoney && !The.ZenMode) {
      The.Game.Money.Change(money, position);
      if (money < 0 && The.Game.ObjectsDestroyed != null) {
        The.Game.ObjectsDestroyed(-money);
      }
    }
    if (showBulldoser) {
      ShowBulldoser(position, callback);
    }
    else if (callback != null) {
      callback();
    }
  }

  public int EraseDeletable (Deletable deletable, bool grabMoney, bool showBullodser, It.Action callback = null, bool byUser = false) {
    // The erasure is refused only when money is taken outside zen mode and the penalty exceeds the
    // balance; in that case nothing changes and 0 is returned.
    if (The.ZenMode || !grabMoney || deletable.penalty <= The.Game.Money.Value) {
      ShowVisual(deletable.transform.position, -deletable.penalty, grabMoney, showBullodser, callback);
      deletable.Remove (byUser);
      // The grid mesh is flagged dirty at the end of this frame rather than immediately.
      StartCoroutine (UpdateGrid ());
      return -deletable.penalty;
    }
    return 0;
  }

  private System.Collections.IEnumerator UpdateGrid () {
    yield return new WaitForEndOfFrame ();
    The.Game.GridMeshIsDirty = true;
  }

  public int EraseDeletables (Cell cell, bool grabMoney, bool showBulldoser, It.Action callback, bool byUser) {
    int total = 0;
    // Walking from the end keeps the loop valid if each removal shrinks cell.deletables.
    for (int i = cell.deletables.Count - 1; i >= 0; i--) {
      total += EraseDeletable(cell.deletables[i], false, false, null, byUser);
    }
    // Makes one combined money change for the cell and shows no bulldozer when nothing was
    // charged.
    ShowVisual(cell.Bounds.center, total, grabMoney, showBulldoser && total != 0, callback);
    return total;
  }

  /// <summary>
  /// What erasing a cell's rails pays back.
  /// </summary>
  int RailsRefund (RailPair rails) {
    int pieces = 0;
    if (rails.Primary != null) { pieces++; }
    if (rails.Secondary != null) { pieces++; }
    // An auto-recreated rail refunds one piece less; for example, two pieces with AutoRecreateMask
    // set and railRefund 50 pay 50, and the product is truncated to int.
    if (rails.AutoRecreateMask != 0) { pieces--; }
    return (int)(pieces * The.Game.config.railRefund);
  }

  public int EraseRails (Cell cell, bool grabMonew, bool showBulldoser, It.Action callback) {
    int total = 0;
    if (cell.RailPair.CanDelete) {
      total = RailsRefund(cell.RailPair);
      // Each neighbour joined through a set direction bit drops its rail end that points back
      // here.
      foreach (int dir in Dir.All) {
        if ((cell.RailPair.Mask & dir) == dir) {
          RemoveRailTail(cell.GetSibling(dir), cell);
        }
      }
      cell.RailPair.Mask = 0;
      ShowVisual(cell.Bounds.center, total, grabMonew, showBulldoser, callback);
      if (The.Game.RailRemoved != null) {
        The.Game.RailRemoved();
      }
    }
    return total;
  }

  private void RemoveRailTail(Cell cell, Cell from) {
    var dir = cell.DirectionToCell(from);
    var rails = cell.RailPair;
    var newMask = rails.Mask & ~dir;
    // The trimmed mask is applied only if it equals an existing piece's mask; otherwise the
    // neighbour keeps its rails as they are.
    if ((rails.Primary != null && rails.Primary.Mask == newMask)
        || (rails.Secondary != null && rails.Secondary.Mask == newMask)) {
      rails.Mask = newMask;
    }
  }

  public int ClearCell (Cell cell, bool grabMoney = false, bool showBulldoser = false, It.Action callback = null, bool byUser = false) {
    int total = 0;
    // Both parts run without money or visuals, and the negative penalties and positive refund are
    // netted into one ShowVisual.
    total += EraseDeletables(cell, false, false, null, byUser);
    total += EraseRails(cell, false, false, null);
    ShowVisual(cell.Bounds.center, total, grabMoney, showBulldoser && total != 0, callback);
    return total;
  }

	public int EraseObject (GameObject go, bool grabMoney, bool showBulldoser = false, It.Action callback = null, bool byUser = false) {
		int total = 0;
    Deletable deletable = go.GetComponent<Deletable>();
    if (deletable != null) {
      total += EraseDeletable(deletable, grabMoney, showBulldoser, callback, byUser);
    }
    else {
      ShowVisual(go.transform.position, 0, grabMoney, showBulldoser, callback);
      // An object without a Deletable costs nothing and goes straight back to the pool.
      Pool.Recycle(go);
    }
		return total;
	}

  public UniqueList<Cell> DrawDeletablesNearCursor (bool showPriceForRails) {
    Vector3 position = Utils.GetPointUnderCursor(Utils.MousePos);
    World world = The.Game.World;
    RailPainterUI ui = The.Game.Painter.UI;
    Cell atPoint = world.GetCellAtPoint(position);
    UniqueList<Cell> victims = new UniqueList<Cell>();

    if (atPoint != null) {
      // The returned list holds at most this one cell, and only when it lies inside the build
      // area.
      Cell target = world.GetCell(atPoint.X, atPoint.Y);
      int cost = 0;
      if (target != null && !target.OutOfBuildArea) {
        for (int j = 0; j < target.deletables.Count; j++) {
          Deletable deletable = target.deletables[j];
          cost += deletable.penalty;
        }
        victims.Add(target);
      }
      // A deletables price takes precedence; otherwise rails show their refund unless every rail
      // bit is auto-recreated.
      if (cost > 0) {
        ui.DrawCellPriceLabel(target.Bounds.center, -cost);
      }
      else if (showPriceForRails && atPoint.RailPair.Mask != 0 && atPoint.RailPair.AutoRecreateMask != atPoint.RailPair.Mask) {
        ui.DrawCellPriceLabel(target.Bounds.center, RailsRefund(atPoint.RailPair));
      }
    }
    
    return victims;
  }

}
