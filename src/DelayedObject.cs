/*
 * Keeps an object dormant until a spawn condition holds. Awake switches off its behaviours (apart
 * from this one), renderers, colliders and audio sources through the whole hierarchy. FixedUpdate
 * polls CanSpawn and, once it is true, switches them all back on and removes this component. With
 * showWithGroup the condition is the scheduler reporting groupId as spawned; without it, LevelTime
 * must pass delay while the game is not paused.
 */
using UnityEngine;

[AddComponentMenu("RV3D/Objects/DelayedObject")]
public class DelayedObject : MonoBehaviour
{
    public int groupId;

    // for compatibility with old levels
    public float delay;

    // for Zen mode
    public bool showWithGroup = true;

    public bool CanSpawn
    {
        get
        {
            if (showWithGroup)
            {
                // Stays false while no DelayedObjectSheduler exists.
                return The.Game.DelayedObjectSheduler != null && The.Game.DelayedObjectSheduler.IsGroupSpawned(groupId);
            }
            else
            {
                return delay < The.Game.LevelTime && !The.Game.Paused;
            }
        }
    }

    // spawn on start, not awake
    void Awake()
    {
        SetEnable(transform, false);
    }

    void SetEnable(Transform tf, bool enable)
    {
        // enable-disable this object and all children components
        foreach (Behaviour c in tf.gameObject.GetComponents<Behaviour>())
        {
            // This component stays enabled so FixedUpdate keeps polling CanSpawn.
            if (c == this) continue;

            // In Zen mode Departator and Bridge stay active; Departator.FixedUpdate polls this
            // component's CanSpawn itself and spawns the group.
            if (showWithGroup && The.ZenMode && (c is Departator || c is Bridge))
            {
                continue; // nevermind
            }
            else
            {
                c.enabled = enable;
            }
        }

        // non-RV3D stuff

        if (tf.GetComponent<Renderer>() != null)
        {
            tf.GetComponent<Renderer>().enabled = enable;
        }

        if (tf.GetComponent<Collider>() != null)
        {
            tf.GetComponent<Collider>().enabled = enable;
        }

        if (tf.GetComponent<AudioSource>() != null)
        {
            tf.GetComponent<AudioSource>().enabled = enable;
        }

        // foreach children
        foreach (Transform t in tf)
        {
            SetEnable(t, enable);
        }
    }

    void FixedUpdate()
    {
        if (CanSpawn)
        {
            SetEnable(transform, true);

            // Only this component is destroyed; the object itself stays.
            Destroy(this);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position + Vector3.up, "Timer", false);
    }
}
