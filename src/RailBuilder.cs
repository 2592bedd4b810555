/*
 * Plays a rail construction animation and swaps in static rails when it ends. Awake takes the
 * Animation of the first child that has one; Start plays "Prepare". Once buildTime is reached,
 * FixedUpdate plays "Build". When that stops it sets Built and passes a new staticRails instance
 * to rail.ReplaceMode. Stop rewinds "Prepare" and resets all state.
 */
using UnityEngine;
using Unity.Linq;

public class RailBuilder : MonoBehaviour
{
    public float buildTime = float.MaxValue; // Used to set the time the real building starts
    public GameObject staticRails;
    public Rail rail;

    public bool Built { get { return _completed; } }

    private bool _building;


    Animation _anim;

    bool _completed;

    void Awake()
    {
        foreach (Transform t in transform)
        {
            _anim = t.GetComponent<Animation>();
            if (_anim != null)
            {
                break;
            }
        }
    }

    void Start()
    {
        _anim.Play("Prepare");
    }

    void Stop()
    {
        _anim.Stop("Prepare");
        _anim["Prepare"].time = 0;

        _completed = false;
        _building = false;
        buildTime = float.MaxValue;
    }

    void FixedUpdate()
    {
        // A buildTime of 0 starts building even while paused. The float.MaxValue default is never
        // reached, so nothing happens until buildTime is set.
        if (!_completed && (buildTime == 0 || (!The.Game.Paused && buildTime <= The.Game.LevelTime)))
        {
            if (_building)
            {
                if (!_anim.isPlaying)
                {
                    _completed = true;

                    if (staticRails)
                    {
                        GameObject obj = Instantiate(staticRails, transform.position, transform.rotation);
                        rail.ReplaceMode(obj);
                    }
                }
            }
            else
            {
                _anim.Play("Build");
                _building = true;
            }
        }
    }
}
