/*
 * Places and drives the dispatch button for one depot's departator. Assigning Departator caches
 * the Depot on the same GameObject, picks the button sprites and subscribes to the departator's
 * countdown, departure and schedule events. Those events show or hide the notifier and the
 * countdown widgets. Update keeps the button on screen every frame, and FixedUpdate refreshes the
 * rounded reward, interactability and countdown animation speed. An endless tween started in Start
 * pulses the notifier while it is visible, and OnDestroy stops it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CityUI : MonoBehaviour
{
	public Button cityButton;
	public GameObject notifier;
	public Button notifierTarget;
	public Text notifierReward;
	public GameObject countdown;
	public Image countdownTarget;
	public Image countdownCounter;
	public List<Sprite> buttonSpritesRed;
	public List<Sprite> buttonSpritesNavy;
	public List<Sprite> buttonSpritesViolet;
	public List<Sprite> buttonSpritesTeal;
	public List<Sprite> buttonSpritesGrey;
	public List<Sprite> buttonSpritesYellow;
	public List<Sprite> buttonSpritesBlue;
	public List<Sprite> buttonSpritesOrange;
	public List<Sprite> notifierSprites;
	public List<Sprite> notifierSpritesCB;
	public List<Sprite> trainIconSprites;
	public List<Sprite> trainIconSpritesCB;
	private bool _dispatchEnabled;
	private Departator _departator;
	private Depot _depot;
	private int _notifierTweener;
	/// <summary>
	/// -1 matches no reward rounded to hundreds, so the next FixedUpdate always rewrites the reward
	/// text.
	/// </summary>
	private int _prevVisibleReward = -1;
	private readonly Color _inactive = new Color(1f, 1f, 1f, 0.5f);
	private readonly Color _active = new Color(1f, 1f, 1f, 1f);

	public Departator Departator
	{
		get
		{
			return _departator;
		}

		set
		{
			_departator = value;
			// The Depot must sit on the same GameObject, because UpdateColor and Update read
			// _depot right after this.
			_depot = _departator.GetComponent<Depot>();
			UpdateColor();
			if (The.ZenMode)
			{
				notifier.transform.Find("Background").gameObject.SetActive(false);
				notifierReward.gameObject.SetActive(false);
			}
			notifier.SetActive(false);
			countdown.SetActive(false);
			_departator.CountdownStarted += CountdownStarted;
			_departator.Departed += TrainDeparted;
			_departator.Scheduled += TrainSheduled;
			// Called directly so the button is placed at once rather than on the next frame.
			Update();
		}
	}

	private void Start()
	{
		// An infinite duration keeps the pulse running until OnDestroy stops it by this handle.
		_notifierTweener = Tweener.Start(float.PositiveInfinity, NotifierTweener);
		_prevVisibleReward = -1;
		Settings.ColorblindModeChanged += UpdateColor;
	}

	private void NotifierTweener(float t)
	{
		if (notifier.activeSelf)
		{
			// This folds elapsed time into a 0 to 0.5 to 0 triangle wave: t = 2.3 gives 0.3, and t
			// = 2.8 gives 0.8, which folds to 0.2.
			t %= 1f;
			if (t > 0.5f)
			{
				t = 1f - t;
			}
			t = Tweener.CircEaseInOut(t, 0f, 1f, 1f);
			// Scale is 0.75 plus half the eased value, so an eased 0 gives 0.75.
			notifierTarget.GetComponent<RectTransform>().localScale = (Vector3.one * 0.75f) + (Vector3.one * t * 0.5f);
		}
	}

	private void OnDestroy()
	{
		Tweener.Stop(_notifierTweener);
		Settings.ColorblindModeChanged -= UpdateColor;
	}

	private void UpdateColor()
	{
		var buttonSprites = new[]
		{
			buttonSpritesRed,
			buttonSpritesNavy,
			buttonSpritesViolet,
			buttonSpritesTeal,
			buttonSpritesGrey,
			buttonSpritesYellow,
			buttonSpritesBlue,
			buttonSpritesOrange
		};
		// The array order must follow the integer values of DepotColor. Each list holds normal,
		// pressed and highlighted sprites at 0 to 2 and colorblind ones at 3 to 5, so it needs six
		// entries.
		var sprites = buttonSprites[(int)_depot.color];
		var shift = (Settings.ColorblindMode) ? 3 : 0;
		Sprite normalSprite = sprites[shift], pressedSprite = sprites[shift + 1], highlightedSprite = sprites[shift + 2], disabledSprite = sprites[shift];
		UIUtils.SetupButton(cityButton, normalSprite, pressedSprite, highlightedSprite, disabledSprite);
		// The notifier sprite is picked again so it follows a colorblind mode switch.
		if (notifier.activeSelf && _departator != null && _departator.SheduledDestination)
		{
			TrainSheduled();
		}
	}

	/// <summary>
	/// Keeps the button on screen; a button pushed in from the edge is drawn at half alpha to show
	/// that the depot lies off screen, as is one whose dispatch is disabled.
	/// </summary>
	private void Update()
	{
		Vector3 screenPos = UIUtils.WorldToUI(_depot.transform.position + Vector3.up);
		int sw = UnityEngine.Screen.width;
		int sh = UnityEngine.Screen.height;
		float minX = 30f;
		float minY = 2f;
		float maxX = sw - 30f;
		float maxY = sh - 75f;
		if (countdown.activeSelf)
		{
			maxX -= 70f;
			maxY -= 40f;
		}
		else if (notifier.activeSelf)
		{
			maxX -= 15f;
		}
		float clampedY = Mathf.Max(minY, Mathf.Min(maxY, screenPos.y));
		// The Y value is clamped first because the X limit depends on it. With a height of 1080,
		// maxY is 1005, and a Y above 760 pulls maxX in 57 more.
		if (clampedY > maxY - 245)
		{
			maxX -= 57f;
		}
		float clampedX = Mathf.Max(minX, Mathf.Min(maxX, screenPos.x));
		bool isClamped = clampedX != screenPos.x || clampedY != screenPos.y;
		screenPos.x = clampedX;
		screenPos.y = clampedY;
		transform.position = screenPos;
		cityButton.image.color = new Color(1f, 1f, 1f, isClamped || !_dispatchEnabled ? 0.5f : 1f);
	}

	private void CountdownStarted()
	{
		countdown.SetActive(true);
		countdownCounter.GetComponent<AnimatedImage>().RestartAnimation();
		// The countdown icon shows the scheduled destination, while the notifier switches to the
		// queued one.
		var newDest = _departator.SheduledDestination.GetComponent<Depot>().color;
		var sprites = (Settings.ColorblindMode) ? trainIconSpritesCB : trainIconSprites;
		countdownTarget.sprite = sprites[(int)newDest];
		SetNotifierColor(_departator.QueuedDestination.GetComponent<Depot>().color);
	}

	private void TrainSheduled()
	{
		notifier.SetActive(true);
		var newDest = _departator.SheduledDestination.GetComponent<Depot>().color;
		SetNotifierColor(newDest);
		// Forces the reward label to be rebuilt on the next FixedUpdate.
		_prevVisibleReward = -1;
	}

	private void SetNotifierColor(Depot.DepotColor clr)
	{
		var sprites = (Settings.ColorblindMode) ? notifierSpritesCB : notifierSprites;
		var sprite = sprites[(int)clr];
		UIUtils.SetupButton(notifierTarget, sprite, sprite, sprite, sprite);
	}

	private void TrainDeparted()
	{
		countdown.SetActive(false);
		notifier.SetActive(false);
	}

	private void FixedUpdate()
	{
		_dispatchEnabled = !countdown.activeSelf && _departator.DispatchAllowed;
		// The reward is rounded down to hundreds, so 1234 gives floor(12.34) = 12, then 1200. The
		// text is only rebuilt when this value changes.
		var dispReward = Mathf.FloorToInt(_departator.Reward * 0.01f) * 100;
		if (_prevVisibleReward != dispReward)
		{
			notifierReward.text = Money.Prepare(dispReward);
			_prevVisibleReward = dispReward;
		}
		notifierReward.color = Color.Lerp(Color.white, Color.red, Train.RewardChangeTime(_departator.Reward, dispReward));
		cityButton.interactable = _dispatchEnabled;
		cityButton.image.color = _dispatchEnabled ? _active : _inactive;
		notifierTarget.interactable = _dispatchEnabled;
		notifierTarget.image.color = _dispatchEnabled ? _active : _inactive;
		// The countdown animation freezes while paused and otherwise runs at 12 fps times the
		// speed, so 48 fps at 4x.
		countdownCounter.GetComponent<AnimatedImage>().framesPerSecond = The.Game.Paused ? 0 : 12 * The.Game.SpeedMultiplier;
	}

	public void IconClicked()
	{
		// In zen mode the first click spawns. Later clicks either send a waiting train or schedule
		// one to the depot chosen by the game. Outside zen mode a click only sends a waiting
		// train.
		if (The.ZenMode)
		{
			if (!_departator.Spawned)
			{
				_departator.Spawn();
			}
			else if (_dispatchEnabled)
			{
				if (_departator.TrainWaiting)
				{
					_departator.Depart();
				}
				else
				{
					var targetDepot = The.Game.GetBestTargetDepot(_departator);
					_departator.ScheduleTrain(false, targetDepot);
				}
			}
		}
		else if (_departator.TrainWaiting && _dispatchEnabled)
		{
			_departator.Depart();
		}
	}
}
