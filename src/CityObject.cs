/*
 * Places a building on the cell grid and marks the cells it covers as belonging to it. Start
 * registers the object immediately while the level is still being set up (LevelTime up to 0.5).
 * Otherwise it hides the renderers, clears the covered cells through the Eraser, and after a 0.5 s
 * delay DoBuild registers the object. DoBuild then spawns a crane animation sized by the renderer
 * height and tweens the object up out of the ground. buildTweenerCrane and
 * buildTweenerTargetPosition carry state from DoBuild into the tween callback. OnDestroy calls
 * Stop, which clears the City reference from the covered cells again.
 */
using System.Linq;
using Unity.Linq;
using UnityEngine;

[RequireComponent(typeof(CellAligned))]
[RequireComponent(typeof(Collider))]
[AddComponentMenu("RV3D/Objects/City Object")]
public class CityObject : MonoBehaviour
{
    public int startYear;

    public int endYear = 3000;

    public int rare;


    void Start()
    {
        // A LevelTime above 0.5 means the object appeared during play rather than with the level,
        // so it gets the delayed crane build; objects present from the start skip the animation
        // and only register.
        if (The.Game.LevelTime > 0.5f) // skip initialization state
        {
            // activate later
            ChangeRendererEnabled(transform, false);

            // Renderers stay off until the first tween frame re-enables them, so the object is not
            // seen standing complete before the crane starts.
            Build();
        }
        else // while initializing
        {
            Register();
        }
    }

    void Register()
    {
        // register deletable
        Deletable deletable = GetComponent<Deletable>();
        if (deletable != null)
        {
            deletable.Register();
        }

        // marks cells as city
        UniqueList<Cell> affectedCells = The.Game.World.GetAffectedCells(gameObject);
        // Each cell GetAffectedCells returns for this object gets City pointing here;
        // Departator.HasProduction reads this link to find Production buildings next to a depot,
        // and Stop undoes it.
        for (int i = 0; i < affectedCells.Count; i++)
        {
            Cell cell = affectedCells[i];
            cell.City = this;
        }
    }

    // recursively enable-disable meshes
    private void ChangeRendererEnabled(Transform tf, bool enable)
    {
        // Only Renderer components are toggled, on this transform and recursively on every child;
        // colliders and scripts keep their state.
        if (tf.GetComponent<Renderer>())
        {
            tf.GetComponent<Renderer>().enabled = enable;
        }
        
        // foreach children
        foreach (Transform s in tf)
        {
            ChangeRendererEnabled(s, enable);
        }
    }

    #region Building

    void Build()
    {
        // remove intersected objects
        // delay, because we get overlapped on awake
        UniqueList<Cell> affectedCells = The.Game.World.GetAffectedCells(gameObject);
        // Cells are cleared before DoBuild registers this object, and the 0.5 s delay below gives
        // the erased objects time to go before City is written.
        foreach (Cell cell in affectedCells)
        {
            The.Game.Eraser.ClearCell(cell);
        }

        // do rest after short delay (because of delabeled objects must be removed first)
        Tweener.Delay(0.5f, DoBuild);
    }

    void DoBuild(float t)
    {
        // Registration happens only after the delay, so covered cells are claimed after their
        // previous occupants were cleared.
        Register();

        // pick size-depended crane
        string craneSize = "Small";
        // The crane is chosen from the renderer's half-height: extents.y 2.5 gives "Large", 1.5
        // gives "Medium", 0.8 or no renderer gives "Small"; these strings must match clip names on
        // the crane's Animation.
        if (GetComponent<Renderer>() != null)
        {
            if (GetComponent<Renderer>().bounds.extents.y > 2)
                craneSize = "Large";
            else if (GetComponent<Renderer>().bounds.extents.y > 1)
                craneSize = "Medium";
        }

        // shot
        buildTweenerCrane = Pool.Create(ResourceRefs.instance.crane);
        // Rewinding before Play makes a crane reused from the pool start its clip from the
        // beginning.
        buildTweenerCrane.GetComponent<Animation>().Rewind(craneSize);
        buildTweenerCrane.GetComponent<Animation>().Play(craneSize);

        // adjust position
        buildTweenerCrane.transform.position = new Vector3(transform.position.x, The.Game.World.TerrainHeight(transform.position), transform.position.z);

        // start tweening target position
        buildTweenerTargetPosition = transform.position;
        // The tween runs for exactly the length of the crane clip, so the rise ends together with
        // the crane animation.
        Tweener.Start(buildTweenerCrane.GetComponent<Animation>()[craneSize].length, buildTweener, buildTweenerTransition, The.Game.IsPaused);
    }

    #region Tweening logic

    /// <summary>
    /// Set in DoBuild and consumed by buildTweener; the crane is returned to the pool on the
    /// tween's last frame.
    /// </summary>
    private GameObject buildTweenerCrane;
    private Vector3 buildTweenerTargetPosition;

    void buildTweener(float t, Tweener.Info info)
    {
        // Unity's overloaded bool check fails once the object is destroyed, which can happen while
        // the tween is still running.
        if (this && gameObject && transform)
        {
            // The object starts one full height below its target: renderer extents.y 1.5 means it
            // rises from 3 units under; without a renderer it rises 4 units.
            float thisHeight = (GetComponent<Renderer>() != null ? 
                    (GetComponent<Renderer>().bounds.extents.y * 2) : 
                    4f);

            transform.position = Vector3.Lerp(buildTweenerTargetPosition + Vector3.down * thisHeight, buildTweenerTargetPosition, t);

            if (info.first)
            {
                ChangeRendererEnabled(transform, true);
            }

            if (info.last)
            {
                // Snapping to the exact target removes any leftover offset from the last
                // interpolated frame.
                transform.position = buildTweenerTargetPosition;

                Pool.Recycle(buildTweenerCrane);
            }
        }
        else if (info.last)
        {
            // A destroyed object still hands its crane back to the pool.
            Pool.Recycle(buildTweenerCrane);
        }
    }

    /// <summary>
    /// Ignores s, e and l and maps t to t*2-0.75 bounded by MathUtils.MinMax to 0..1, so the object
    /// stays sunk until t=0.375 and is fully up at t=0.875; for example t=0.5 gives 0.25.
    /// </summary>
    float buildTweenerTransition(float t, float s, float e, float l)
    {
        float v = t * 2;
        v -= 0.75f;
        return MathUtils.MinMax(0, v, 1);
    }

    #endregion

    #endregion


    void OnDestroy()
    {
        Stop();
    }

    /// <summary>
    /// Sets City to null on every cell GetAffectedCells returns for this object at the moment of
    /// destruction.
    /// </summary>
    void Stop()
    {
        // cleanup cell references
        UniqueList<Cell> affectedCells = The.Game.World.GetAffectedCells(gameObject);
        for (int i = 0; i < affectedCells.Count; i++)
        {
            Cell cell = affectedCells[i];
            cell.City = null;
        }
    }

    void OnDrawGizmos()
    {
        Bounds b = GetComponent<CellAligned>().GetCellsAreaBounds();
        // The gizmo box spans the CellAligned cell area, one unit tall and resting on the ground.
        b.center += Vector3.up * 0.5f; // lift from the ground
        b.extents = new Vector3(b.extents.x, 0.5f, b.extents.z); // flatten
        Gizmos.color = new Color(1, 1, 0, 0.3f);
        Gizmos.DrawCube(b.center, b.size);
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(b.center, b.size);
    }
}
