/*
 * A floating control panel for one train that follows it on screen, shows its reward and switches
 * between a pause button and resume/reverse buttons. Setting Train picks the button sprites for
 * the destination colour and refreshes the panel at once; after that, Update polls the train every
 * frame. The sprite lists come in normal and colourblind sets indexed by the destination's colour
 * value, and the set is picked again whenever the colourblind setting changes. Clicks act only
 * while the train reports ControlAvailable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TrainUI : MonoBehaviour {
	private Train _train;
	public Button pauseButton, resumeButton, reverseButton;
	public Text rewardLabel;

	public List<Sprite> trainNormal;
	public List<Sprite> trainOver;
	public List<Sprite> trainPressed;
	public List<Sprite> trainResumeNormal;
	public List<Sprite> trainResumeOver;
	public List<Sprite> trainResumePressed;
	public List<Sprite> trainReverseNormal;
	public List<Sprite> trainReverseOver;
	public List<Sprite> trainReversePressed;
	public List<Sprite> trainReverseDisabled;

	public List<Sprite> trainNormalCB;
	public List<Sprite> trainOverCB;
	public List<Sprite> trainPressedCB;
	public List<Sprite> trainResumeNormalCB;
	public List<Sprite> trainResumeOverCB;
	public List<Sprite> trainResumePressedCB;
	public List<Sprite> trainReverseNormalCB;
	public List<Sprite> trainReverseOverCB;
	public List<Sprite> trainReversePressedCB;
	public List<Sprite> trainReverseDisabledCB;
	
	private static readonly Color DisabledColor = new Color(1, 1, 1, 0.5f);
	private static readonly Color EnabledColor = new Color(1, 1, 1, 1f);
	private int _prevReward = -1;
	
	
	public Train Train
	{
		get { return _train; }
		set
		{
			_train = value;
			UpdateColor();
			// Calling Update here places and fills the panel immediately. Update dereferences
			// _train, so Train must be set before the first frame runs.
			Update();
		}
	}
    void Start()
    {
        rewardLabel.enabled = !The.ZenMode;
        Settings.ColorblindModeChanged += UpdateColor;
    }

    void Stop()
    {
        Settings.ColorblindModeChanged -= UpdateColor;
        // Called from OnDestroy; it removes the colourblind subscription and drops the train
        // reference.
        _train = null;
    }
    void OnDestroy()
    {
        Stop();
    }

    void UpdateColor()
    {
        // The colour enum's integer value indexes every sprite list, so each list needs an entry
        // for each destination colour.
        var color = (int)_train.Destination.color;
        var cb = Settings.ColorblindMode;

        UIUtils.SetupButton(pauseButton, cb ? trainNormalCB[color] : trainNormal[color], cb ? trainOverCB[color] : trainOver[color], cb ? trainPressedCB[color] : trainPressed[color]);
        UIUtils.SetupButton(resumeButton, cb ? trainResumeNormalCB[color] : trainResumeNormal[color], cb ? trainResumeOverCB[color] : trainResumeOver[color], cb ? trainResumePressedCB[color] : trainResumePressed[color]);
        UIUtils.SetupButton(reverseButton, cb ? trainReverseNormalCB[color] : trainReverseNormal[color], cb ? trainReverseOverCB[color] : trainReverseOver[color], cb ? trainReversePressedCB[color] : trainReversePressed[color], cb ? trainReverseDisabledCB[color] : trainReverseDisabled[color]);
    }

    void Update()
    {
        // Places the panel 1.5 world units above the train, converted to UI space.
        transform.position = UIUtils.WorldToUI(_train.transform.position + Vector3.up*1.5f);
        if (_prevReward != _train.Reward)
        {
            rewardLabel.text = Money.Prepare(_train.Reward);
            _prevReward = _train.Reward;
        }
		// Color.Lerp clamps its factor, so a rewardChangeTime above 1 stays fully red.
		rewardLabel.color = Color.Lerp(Color.white, Color.red, _train.rewardChangeTime);
        // A train paused without AutoReverse is treated as waiting for the player, who then gets
        // resume and reverse instead of pause.
        var atStation = _train.Paused && ! _train.AutoReverse;

        resumeButton.gameObject.SetActive(atStation);
        reverseButton.gameObject.SetActive(atStation);
        pauseButton.gameObject.SetActive(!atStation);
		// When control is unavailable the buttons stay visible at half alpha; the click handlers
		// check ControlAvailable again.
		var color = _train.ControlAvailable ? EnabledColor : DisabledColor;
        pauseButton.image.color = color;
        reverseButton.image.color = color;
        resumeButton.image.color = color;
        reverseButton.interactable = _train.CanReverse;
    }

    public void PauseClick()
    {
        if (_train.ControlAvailable)
        {
            _train.StopTrain();
            // TrainStopeed is invoked only when something has subscribed to it.
            if (The.Game.TrainStopeed != null)
            {
                The.Game.TrainStopeed();
            }
        }
    }


    public void ResumeClick()
    {
        if (_train.ControlAvailable)
        {
            _train.Resume();
        }
    }

    public void ReverseClick()
    {
        if (_train.ControlAvailable &&_train.CanReverse)
        {
            _train.Reverse();
        }
    }
}
