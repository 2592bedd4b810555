/*
 * Plays a list of sprites on the Image on the same object, either in list order or in the order
 * given by a comma-separated index string that Awake parses once. Update moves forward at most one
 * frame per call, and only after the time gathered exceeds one frame period. At the end of the
 * list it either wraps to the first frame or, when not looping, stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent( typeof(Image))]
public class AnimatedImage : MonoBehaviour
{
    public float framesPerSecond;
    public List<Sprite> frames;
    public bool sequental;
    public string sequence;
    public bool loop;

    private List<int> _sequence;
    private float _delta;
    private int _index;
    private Image _image;
    private bool _active = true;

    public bool Active
    {
        get { return _active; }
        set { _active = value; }
    }

    /// <summary>
    /// Shows a frame without changing _index, so the next advance carries on from the current
    /// playback position.
    /// </summary>
    public int ForceFrame
    {
        set
        {
            _image.sprite = frames[value];
        }
    }

    void Awake ()
    {
        _sequence = new List<int>();
        if (sequental)
        {
            // A sequence of "0, 2, 1" becomes [0, 2, 1]; entries that are not integers or are not
            // valid frame indices are logged and dropped.
            string[] seq = sequence.Split (',');
            foreach (var item in seq)
            {
                int val;
                if (!int.TryParse (item.Trim(), out val))
                    Debug.Log ("Invalid sequence value " + item);
                else if (val < 0 || val >= frames.Count)
                    Debug.Log ("Invalid sequence index " + val);
                else
                    _sequence.Add (val);
            }
        }

        _image = GetComponent<Image>();
    }

	void Update ()
    {
        if (!_active || framesPerSecond <= 0)
            return;

        _delta += Time.deltaTime;
        float period = 1 / framesPerSecond;
        int framesCount = sequental ? _sequence.Count : frames.Count;

        // At 10 fps the period is 0.1, so a _delta of 0.25 advances one frame and carries 0.15
        // over to the next call.
        if (period < _delta)
        {
            _delta = period > 0 ? _delta - period : 0;
		    _index++;
			if (_index >= framesCount)
			{
				_index = 0;
				// Without looping, playback stops here and the sprite is left alone, so the last
				// frame stays on screen.
				_active = loop;
			}
		    if (_active)
			{
				int index = sequental ? _sequence[_index] : _index;
				_image.sprite = frames[index];
			}
        }
    }

    public void RestartAnimation()
    {
        // _image is assigned in Awake, so a call made before Awake does nothing.
        if (_image)
        {
            _active = true;
            _index = 0;
            _delta = 0;

            if (frames.Count > 0)
            {
                int index = sequental ? _sequence[_index] : _index;
                _image.sprite = frames[index];
            }
        }
    }
}
