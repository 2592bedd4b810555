/*
 * A train car in a doubly linked chain that stays hidden until SetPosition places it. Collisions
 * arrive as trigger events on a kinematic body, a real hit is handed to the owning Train, and a
 * crash spreads back along the chain one car per update. A crashed car becomes a physics body,
 * darkens over 0.7 s, then fades out over the remaining 1.3 s. It then restores its materials,
 * recycles its explosion and returns to the pool; Start and Stop clear the same leftovers when a
 * pooled car is reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Vagon : MonoBehaviour {

  protected bool _hidden = true;

  [HideInInspector]
  public Train Train;

  public float length = 2.3f;

  public Vector3 pivotOffset = new Vector3(0, 0.1f, 0);

  public VagonType vagonType = VagonType.UNDEFINED;
  
  public bool Crashed { get { return _crashed; } }

  public bool Hidden { get { return _hidden; } }

  protected Vagon _prev = null;
  protected Vagon _next = null;
  
  protected float _position = 0.0f;
  protected bool _reverseDirection = false;
  
  protected bool _crashed = false;
  protected bool _arrived = false;
  private const float CrashedTintTime = 0.7f;
  private const float CrashedRemoveTime = 2.0f;
  private GameObject _explosion = null;
  private Queue<Material> _materailsDump = null;

  /// <summary>
  /// While true, OnTriggerEnter ignores hits; Update clears it after the next unpaused update.
  /// </summary>
  public bool preventCollisionForOneFrame = false;
    
  protected virtual void Start () {
    var rb = gameObject.GetComponent<Rigidbody>();
    if (rb == null) {
      rb = gameObject.AddComponent<Rigidbody>();
    }
    // A kinematic body with a trigger collider moves only by its transform and reports overlaps
    // without any physical response.
    rb.isKinematic = true;
    gameObject.GetComponent<Collider>().isTrigger = true;
    Hide (gameObject);
    _hidden = true;
    // A pooled car may still carry tint materials or an explosion from an earlier crash.
    if (_materailsDump != null) {
      UnTint (gameObject, _materailsDump);
      _materailsDump = null;
    }
    if (_explosion) {
      Pool.Recycle(_explosion);
      _explosion = null;
    }
  }

  protected virtual void Stop () {
    _prev = null;
    _next = null;
    _position = 0;
    _reverseDirection = false;
    _crashed = false;
    _arrived = false;
    _hidden = true;
    if (_materailsDump != null) {
      UnTint (gameObject, _materailsDump);
      _materailsDump = null;
    }
    if (_explosion) {
      Pool.Recycle(_explosion);
      _explosion = null;
    }
  }

	protected virtual void Update () {
    if (!The.Game.Paused) {
      FullUpdate();
      preventCollisionForOneFrame = false;
    }
	}

  protected virtual void FullUpdate () {
    // A car whose predecessor crashed crashes too, so the crash passes one car per update toward
    // the end of the chain.
    if (_prev != null && _prev._crashed && !_crashed) {
      Crash(null, null);
    }
  }
  
  public void SetPosition (Vector3 position, Vector3 forward) {
    Show(gameObject);
    _hidden = false;
    // Lifts the car by pivotOffset.y, faces it forward, shifts it by pivotOffset.z along that
    // heading, then pitches it -90° about the local x axis.
    gameObject.transform.position = position + new Vector3(0, pivotOffset.y, 0);
    gameObject.transform.forward = forward;
    gameObject.transform.position += pivotOffset.z * gameObject.transform.forward;
    gameObject.transform.Rotate(-90.0f, 0, 0);
  }

  public void LinkToVagon (Vagon vagon) {
    _prev = vagon;
    // Links both ways, whereas UnlinkNext clears only this car's side.
    if (vagon != null) {
      vagon._next = this;
    }
  }

  public void UnlinkNext () {
    _next = null;
  }
    
  protected virtual void Crash (Train other, Megatrain megatrain) {
    if (!_crashed) {
      _crashed = true;
      // A solid collider and a non-kinematic body let physics throw the car, which is pushed in a
      // random direction with force 100.
      GetComponent<Collider>().isTrigger = false;
      _explosion = Pool.Create(ResourceRefs.instance.explosion, gameObject.transform.position, Quaternion.identity);
      _explosion.transform.SetParent(gameObject.transform, true);
      Rigidbody r = gameObject.GetComponent<Rigidbody>();
      r.isKinematic = false;
      r.AddForce(100 * (new Vector3(
        UnityEngine.Random.value * 2 - 1,
        UnityEngine.Random.value * 2 - 1,
        UnityEngine.Random.value * 2 - 1
      )).normalized);
      _materailsDump = new Queue<Material>();
      // The explosion is already a child here, so its renderers are tinted too and must be
      // untinted before it is recycled, which is the order the cleanup code uses.
      Tint (gameObject, _materailsDump);
      Tweener.Start(CrashedTintTime, CrashTweener, null, The.Game.IsPaused);
    }
  }
  
  void CrashTweener (float t, Tweener.Info info) {
    // Brightness is 1 - t, floored at 0.2, the gray the fade-out starts from; at t = 0.5 the color
    // is 0.5 gray.
    float x = Mathf.Max(0.2f, 1.0f - t);
    Utils.ChangeColor(gameObject, new Color(x, x, x, 1), true);
    if (info.last) {
      Tweener.Start(CrashedRemoveTime - CrashedTintTime, CrashFadeOutTweener, null, The.Game.IsPaused);
    }
  }

  void CrashFadeOutTweener (float t, Tweener.Info info) {
    Utils.ChangeColor(gameObject, new Color(0.2f, 0.2f, 0.2f, 1 - t), true);
    if (info.last) {
      if (_materailsDump != null) {
        UnTint (gameObject, _materailsDump);
        _materailsDump = null;
      }
      if (_explosion) {
        Pool.Recycle(_explosion);
        _explosion = null;
      }
      Pool.Recycle(gameObject);
    }
  }

  void OnTriggerEnter (Collider collider) {
    if (preventCollisionForOneFrame) {
      return;
    }
    var vagon = collider.gameObject.GetComponent<Vagon>();
    var train = collider.gameObject.GetComponent<Train>();
    var megatrain = collider.gameObject.GetComponent<Megatrain>();
    if (
      _hidden ||
      (collider.gameObject.GetComponent<Renderer>() != null && (collider.gameObject.GetComponent<Renderer>().enabled == false)) ||
      (vagon && vagon.Hidden) ||
      (train && train.Hidden) ||
      (Train.Recieved && ((vagon == null || vagon.Train == Train) && (megatrain == null))) ||
      ((_next != null && collider.gameObject == _next.gameObject)
       || (_prev != null && collider.gameObject == _prev.gameObject)
       || (vagon == null && train == null && megatrain == null)
    )) {
      return;
    }
    if (megatrain) {
      The.Game.MegatrainCrash = true;
    }
    var otherVagon = collider.gameObject.GetComponent<Vagon>();
    // The other train is passed only when a car was hit; a Train or Megatrain component alone
    // passes null.
    var otherTrain = otherVagon == null ? null : otherVagon.Train;
    Train.Crash(otherTrain, megatrain);
  }

  void Tint (GameObject gameObject, Queue<Material> dump) {
    if (gameObject.GetComponent<Renderer>() != null && gameObject.GetComponent<ParticleSystem>() == null) {
      // Original materials are queued depth-first, and UnTint walks the same order, so the
      // hierarchy must not change between the two.
      dump.Enqueue(gameObject.GetComponent<Renderer>().material);
      var m = Pool.Create<Material>(ResourceRefs.instance.tintMaterial);
      m.mainTexture = gameObject.GetComponent<Renderer>().material.mainTexture;
      gameObject.GetComponent<Renderer>().material = m;
    }
    foreach (var t in gameObject.transform) {
      Tint ((t as Transform).gameObject, dump);
    }
  }
  
  void UnTint (GameObject gameObject, Queue<Material> dump) {
    if (gameObject.GetComponent<Renderer>() != null && gameObject.GetComponent<ParticleSystem>() == null) {
      Pool.Recycle(gameObject.GetComponent<Renderer>().material);
      gameObject.GetComponent<Renderer>().material = dump.Dequeue();
    }
    foreach (var t in gameObject.transform) {
      UnTint ((t as Transform).gameObject, dump);
    }
  }

  static void Hide (GameObject gameObject) {
    if (gameObject.GetComponent<Renderer>()) {
      gameObject.GetComponent<Renderer>().enabled = false;
    }
    foreach (var t in gameObject.transform) {
      Hide ((t as Transform).gameObject);
    }
  }
  
  static void Show (GameObject gameObject) {
    if (gameObject.GetComponent<Renderer>()) {
      gameObject.GetComponent<Renderer>().enabled = true;
    }
    foreach (var t in gameObject.transform) {
      Show ((t as Transform).gameObject);
    }
  }
  
  public Vagon Next {
    get { return _next; }
  }

  public Vagon Prev {
    get { return _prev; }
  }

  public bool Reversed {
    get { return _reverseDirection; }
  }
}
