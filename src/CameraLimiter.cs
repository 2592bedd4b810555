/*
 * Keeps the main camera above a minimum height and over this object's box, and tilts it down more
 * steeply the higher it is. Start puts it in spectator mode, where Update pins the camera to
 * _forcePosition. BecomeControllable saves the current pose and tweens the camera to a clamped
 * pose above this object. Spectator mode ends only on that tween's last step. From then on, Update
 * turns scroll-wheel input into height changes and re-clamps the camera through CalcualtePosition
 * every frame. BecomeSpectator tweens the camera back to the saved pose and blocks hotkeys.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Visual/CameraLimiter")]
public class CameraLimiter : MonoBehaviour {
  /// <summary>
  /// MIN_HEIGHT is measured above railsSurfaceHeight. The angles are downward pitch in degrees.
  /// </summary>
  const float MIN_HEIGHT = 8f;
  const float MIN_ANGLE = 40f;
  const float MAX_ANGLE = 75f;

  bool _spectatorMode;
  
  Vector3 _spectatorPosition;
  Quaternion _spectatorRotation;

  Vector3 _forcePosition;
  
  void Start()
  {
    _spectatorMode = true;
    // Spectator mode at start holds the camera at its scene position.
    _forcePosition = Camera.main.transform.position;
  }

  public void BecomeSpectator()
  {
    var c = Camera.main;

    // The tween heads for the pose saved by the last BecomeControllable; before any such call
    // those fields hold default values.
    becomeSpectatorTweenerInitialPosition = c.transform.position;
    becomeSpectatorTweenerInititalRotation = c.transform.rotation;
    _spectatorMode = true;
    Tweener.Start(1f, BecomeSpectatorTweener);
    HotKeys.InputBlocked = true;
  }
  
  Vector3 becomeSpectatorTweenerInitialPosition;
  Quaternion becomeSpectatorTweenerInititalRotation;

  void BecomeSpectatorTweener(float t, Tweener.Info info)
  {
    var c = Camera.main;
    
    // _forcePosition is written too because Update in spectator mode resets the camera to it every
    // frame.
    c.transform.position = _forcePosition = Vector3.Lerp(becomeSpectatorTweenerInitialPosition, _spectatorPosition, t);
    c.transform.rotation = Quaternion.Lerp(becomeSpectatorTweenerInititalRotation, _spectatorRotation, t);
  }
  
  public void BecomeControllable()
  {
    var c = Camera.main;

    _spectatorPosition = c.transform.position;
    _spectatorRotation = c.transform.rotation;
    // Aiming 100 units above this object makes the height clamp to maxY, the widest allowed view.
    CalcualtePosition(
      gameObject.transform.position + Vector3.up * 100,
      out becomeControllableTweenerTargetPosition,
      out becomeControllableTweenerTargetRotation);
    
    Tweener.Start(1f, BecomeControllableTweener);
    // Input is unblocked now, but zoom waits until the tween's last step clears _spectatorMode.
    HotKeys.InputBlocked = false;
  }

  Vector3 becomeControllableTweenerTargetPosition;
  Quaternion becomeControllableTweenerTargetRotation;
  
  void BecomeControllableTweener(float t, Tweener.Info info)
  {
    var c = Camera.main;
    c.transform.position = _forcePosition = Vector3.Lerp(_spectatorPosition, becomeControllableTweenerTargetPosition, t);
    c.transform.rotation = Quaternion.Lerp(_spectatorRotation, becomeControllableTweenerTargetRotation, t);
    if (info.last)
    {
      _spectatorMode = false;
    }
  }
  
  void CalcualtePosition(Vector3 desiredPosition, out Vector3 position, out Quaternion rotation)
  {
    var y0 = The.Game.Config.railsSurfaceHeight;
    var camera = Camera.main;
    // The box is this object's position and localScale, moved 2 along z and widened by 2 along x.
    var worldBounds = new Bounds(
      gameObject.transform.position + new Vector3(0, 0, 2),
      gameObject.transform.localScale + new Vector3(2, 0, 0));

    var vAngle = camera.fieldOfView * 0.5f * Mathf.Deg2Rad;
    // The horizontal half-angle satisfies tan(h) = tan(v) × aspect.
    var hAngle = Mathf.Atan(Mathf.Tan(camera.fieldOfView * Mathf.Deg2Rad * 0.5f) * camera.aspect);

    var txh = Mathf.Tan(hAngle);
    var txv = Mathf.Tan(vAngle);

    // maxY is the height at which the box fits the view. For example, with a 60° FOV, aspect 16/9
    // and box size 22 × 30, tan h ≈ 1.026 and tan v ≈ 0.577, so maxY = max(13 / 1.026, 15 / 0.577)
    // ≈ 26.
    var maxY = Mathf.Max(
      (2f + worldBounds.size.x * 0.5f) / txh,
      (worldBounds.size.z * 0.5f) / txv);

    var p = desiredPosition.y - y0;
    p = MathUtils.MinMax(MIN_HEIGHT, p, maxY);

    // This is 0 at MIN_HEIGHT and 1 at maxY, and CurrentZoom exposes it.
    _currentZoom = (p - MIN_HEIGHT) / (maxY - MIN_HEIGHT);

    var angleMarginal = The.Game.Config.cellSize;
    
    var y = p - angleMarginal;
    // k is p / maxY, not _currentZoom, so with maxY 26 the pitch at p = 8 is about 50.8°, not 40°.
    var k = p / maxY;

    var angle = Mathf.Lerp(MIN_ANGLE, MAX_ANGLE, k);
    
    rotation = Quaternion.Euler(angle, 0, 0);

    var vpos = desiredPosition;
    var tanFooter = -angle * Mathf.Deg2Rad - vAngle;
    var tanTop = -angle * Mathf.Deg2Rad + vAngle;
    
    // tanFooter and tanTop are negated angles, not tangents. The camera's z is bounded so that its
    // lower view edge meets the ground no nearer than the box's near side, and its upper edge no
    // farther than the far side.
    var zFooter = worldBounds.min.z + y / Mathf.Tan(tanFooter);
    var zTop = worldBounds.max.z + y / Mathf.Tan(tanTop);
    // If the box is too short for the view, the range collapses to its midpoint.
    if (zFooter > zTop)
      zFooter = zTop = 0.5f * (zFooter + zTop);

    // The camera's x stays y × tan(h) inside each side of the box, collapsing to the midpoint when
    // the box is too narrow.
    var xLeft = worldBounds.min.x - y * Mathf.Tan(-hAngle);
    var xRight =  worldBounds.max.x - y * Mathf.Tan(hAngle);
    if (xLeft > xRight)
      xLeft = xRight = 0.5f * (xLeft + xRight);

    vpos.x = MathUtils.MinMax(xLeft, vpos.x, xRight);
    vpos.y = p + y0;
    vpos.z = MathUtils.MinMax(zFooter, vpos.z, zTop);

    // Terrain is sampled at the unclamped position, and the camera is lifted to 2 above it even
    // past the clamp.
    var terrainY = The.Game.World.TerrainHeight(desiredPosition);

    if (terrainY + 2 > vpos.y)
      vpos.y = terrainY + 2;
    
    position = vpos;
  }

  void Update()
  {
    var camera = Camera.main;

    if (!_spectatorMode)
    {
      // A scroll axis of 0.1 gives −2, which lowers the camera 2 units before the same frame's
      // clamp.
      float zoomAmount = -20 * Input.GetAxis("Mouse ScrollWheel");

      if (Settings.InvertZoom)
        zoomAmount *= -1;
      
      if (!HotKeys.InputBlocked && zoomAmount != 0)
      {
        Zoom(zoomAmount);
      }

      Vector3 pos;
      Quaternion rot;
      CalcualtePosition(camera.transform.position, out pos, out rot);
      camera.transform.rotation = rot;
      camera.transform.position = pos;
    }
    else
    {
      camera.transform.position = _forcePosition;
    }
  }

  float _currentZoom;
  
  void OnDrawGizmos()
  {
    Gizmos.color = new Color(0.3f, 0.6f, 1f, 0.5f);
    Gizmos.DrawWireCube(transform.position, transform.localScale);
    Gizmos.DrawIcon(transform.position, "Camera");
  }
  
  /// <summary>
  /// This is the lowest absolute height the clamp allows before the terrain lift.
  /// </summary>
  float GetCameraMinY()
  {
    return The.Game.Config.railsSurfaceHeight + MIN_HEIGHT;
  }
  
  void Zoom(float amount)
  {
    Camera.main.transform.position += Vector3.up * amount;
  }

  public float CurrentZoom {
    get {
      return _currentZoom;
    }
  }
}
