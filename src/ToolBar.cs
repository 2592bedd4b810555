/*
 * Runs the in-game toolbar. It slides its panels on and off screen, writes game state (mode,
 * speed, pause, date, money, train price, bonuses) into buttons and labels, and turns clicks back
 * into writes on The.Game. FixedUpdate refreshes the labels on each fixed step and decides whether
 * the add-train buttons are interactable, using the cooldown set by AddTrainButtonClick. Zen mode
 * hides money and gauges, lets the time slider set the year and shows dashes instead of a train
 * price. Tax values that arrive during the tax animation are held and shown when it ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ToolBar : MonoBehaviour
{
	//panels
	public RectTransform leftPanel;
	public RectTransform rightPanel;

	//buttons
	public List<Button> controlButton;
	public List<Button> buildButton;
	public List<Button> destroyButton;
	public List<Button> addTratinButton;

	//money
	public List<Text> trainPriceLabel;
	public RectTransform moneyPanel;
	public Image moneyHightlightImage;
	public List<Text> moneyLabel;

	//recipe
	public RectTransform recipePanel;
	public Text recipeLabel;

	//speed controls
	public Button pauseButton, resumeButton; 
	public Button iosPauseButton, iosResumeButton; 
	public Slider speedSlider;
	public Toggle speedX1, speedX2, speedX4;

	//time indicator
	public Slider timeSlider;
	public List<Text> timeLabel;
	public GameObject iOSBar;
	public GameObject gauge;
    public GameObject iosGauge, pcGauge;
    public RectTransform gaugeArrow, iosGaugeArrow;

    public RectTransform bonusPanel;
    public List<SideScreenBonusInfo> bonusInfos;
    public Animator reciepAnimator;


	private bool _suppressTaxUpdate;
	private float _savedTax;


	const float RecipeOpenY = -100;
	const float RecipeClosedY = 0;

	private List<string> months;

	//Stuff
	private	float _disableAddTrainButtonTime = 5;
	private	int _moneyHighlightTweener = -1;

    //Perf counter
    float deltaTime = 0.0f;

	public void Show()
	{
		CommonAudio.MovePanel();
		Tweener.Start(0.75f, ShowPanels, Tweener.ExpoEaseOut);
	}

	void ShowPanels(float t)
	{
		var width = leftPanel.rect.width;
		var rightWidth = rightPanel.rect.width;
		var leftX = 0;
		var rightX = 0;
		// At t 0 each panel sits one full width off its side of the screen and the gauge at (82,
		// -82); at t 1 all reach anchored zero.
		leftPanel.SetAnchoredPositionX(leftX - width * (1 - t));
		rightPanel.SetAnchoredPositionX(rightX + rightWidth * (1 - t));
		gauge.GetComponent<RectTransform>().SetAnchoredPosition(new Vector2(1,-1) * 82 * (1 - t));
	}

	public void Hide(bool instant)
	{
		var width = leftPanel.rect.width;
		var rightWidth = rightPanel.rect.width;

		if (instant)
		{
			leftPanel.SetAnchoredPositionX(-width);
			rightPanel.SetAnchoredPositionX(rightWidth);
			gauge.GetComponent<RectTransform>().SetAnchoredPosition(new Vector2(82, -82));
            iosGauge.GetComponent<RectTransform>().SetAnchoredPosition(new Vector2(0, -82));
		}
		else
		{
			CommonAudio.MovePanel();
			Tweener.Start(1f, HidePanels, Tweener.SineEaseIn);
		}
	}

	void HidePanels(float t)
	{
		var width = leftPanel.rect.width;
		var rightWidth = rightPanel.rect.width;
		var leftX = 0;
		var rightX = 0;
		leftPanel.SetAnchoredPositionX(leftX - t * width);
		rightPanel.SetAnchoredPositionX(rightX + t * rightWidth);
		gauge.GetComponent<RectTransform>().SetAnchoredPosition(new Vector2(1, -1) * 82 * t);
	}

	void EnableButton(Button button)
	{
		button.interactable = true;
	}

	void DisableButton(Button button)
	{
		button.interactable = false;
	}

	public void UpdateSwitchMode()
	{
		// Everything is enabled first, then only the group for the current mode is disabled, so
		// the active tool's button cannot be clicked again; other modes leave all three groups
		// enabled.
		controlButton.ForEach(EnableButton);
		buildButton.ForEach(EnableButton);
		destroyButton.ForEach(EnableButton);

		switch (The.Game.InteractionMode)
		{
			case InteractionMode.PathControl:
				controlButton.ForEach(DisableButton);
				break;

			case InteractionMode.RailPainting:
				buildButton.ForEach(DisableButton);
				break;

			case InteractionMode.ObjectsErasing:
				destroyButton.ForEach(DisableButton);
				break;
		}
	}

	public void UpdateSpeedSlider()
	{
		// A multiplier of 0 leaves slider and toggles untouched; a non-zero value other than 1, 2
		// or 4 clears every toggle and sets the slider to 0.
		if (The.Game.SpeedMultiplier != 0)
		{
			var val = 0;

			speedX1.isOn = false;
			speedX2.isOn = false;
			speedX4.isOn = false;

			if (The.Game.SpeedMultiplier == 1)
			{
				val = 0;
				speedX1.isOn = true;
			}
			else if (The.Game.SpeedMultiplier == 2)
			{
				val = 1;
				speedX2.isOn = true;
			}
			else if (The.Game.SpeedMultiplier == 4)
			{
				val = 2;
				speedX4.isOn = true;
			}

			speedSlider.value = val;
		}

		if (The.Game.Paused)
		{
			pauseButton.gameObject.SetActive(false);
			resumeButton.gameObject.SetActive(true);

			iosPauseButton.gameObject.SetActive(false);
			iosResumeButton.gameObject.SetActive(true);
		}
		else
		{
			pauseButton.gameObject.SetActive(true);
			resumeButton.gameObject.SetActive(false);

			iosPauseButton.gameObject.SetActive(true);
			iosResumeButton.gameObject.SetActive(false);
		}
	}

	//--------------------------------------------------------
	//EVENT HANDLERS
	//--------------------------------------------------------

	public void ControlButtonClick()
	{
		The.Game.InteractionMode = InteractionMode.PathControl;
	}

	public void BuildButtonClick()
	{
		The.Game.InteractionMode = InteractionMode.RailPainting;
	}

	public void DestroyButtonClick()
	{
		The.Game.InteractionMode = InteractionMode.ObjectsErasing;
	}

	public void AddTrainButtonClick()
	{
		The.Game.SheduleTrain(!The.ZenMode);

		// Starts a five-second cooldown in level time, which FixedUpdate checks before enabling
		// the add-train buttons again.
		_disableAddTrainButtonTime = The.Game.LevelTime + 5;

	}

	public void MenuButtonClick()
	{
		MenuDialog.Show(UIRoot.instance.dialogsLayer);
	}

	public void PauseButtonClick()
	{
        The.Game.Paused = true;
		The.Game.WasPaused = true;
	}

	public void ResumeButtonClick()
	{
        The.Game.Paused = false;
	}

	public void SpeedX1ButtonClick()
	{
		The.Game.SpeedMultiplier = 1;
	}

	public void SpeedX2ButtonClick()
	{
		The.Game.SpeedMultiplier = 2;
	}

	public void SpeedX4ButtonClick()
	{
		The.Game.SpeedMultiplier = 4;
	}

	public void SpeedSliderValueChanged()
	{
		// Slider positions 0, 1 and 2 map to multipliers 1, 2 and 4, matching UpdateSpeedSlider;
		// any other value is ignored.
		if (speedSlider.value == 0)
		{
			The.Game.SpeedMultiplier = 1;
		}
		else if (speedSlider.value == 1)
		{
			The.Game.SpeedMultiplier = 2;
		}
		else if (speedSlider.value == 2)
		{
			The.Game.SpeedMultiplier = 4;
		}
	}

	//--------------------------------------------------------
	//CONTROLS UI UPDATE
	//--------------------------------------------------------

	public void TimeSliderValueChanged()
	{
		if (The.ZenMode)
		{
			// The slider value is the fraction of the level elapsed: with start year 1900, level
			// length 600 and year length 60, a value of 0.5 sets Year to 1905, and FixedUpdate
			// turns that back into 0.5.
			The.Game.Year = The.Game.config.startYear + timeSlider.value * The.Game.config.levelLength / The.Game.config.yearLength ;
		}
	}

	//--------------------------------------------------------
	//MISC STUFF
	//--------------------------------------------------------

	void HighlightMoney(float t, Tweener.Info info)
	{
		// Folds t so alpha ramps from 0 to 1 twice in each 5 s run: t 0.25 and 0.75 both give
		// alpha 0.5. On its last frame the tween restarts itself, so the pulse lasts until
		// FixedUpdate stops it.
		if (t > 0.5f)
		{
			t -= 0.5f;
		}

		moneyHightlightImage.color = new Color(1, 1, 1, t * 2);

		if (info.last)
		{
			_moneyHighlightTweener = Tweener.Start(5f, HighlightMoney);
		}
	}

	void UpdateLocale()
	{
		// Month names come from one comma-separated locale string, and FixedUpdate indexes the
		// result by month 0 to 11, so the string needs at least twelve entries.
		months = It.Map(Locale.Months.Split(','), TrimString);
	}

	string TrimString(string s)
	{
		return s.Trim();
	}


	private void Awake()
	{
		Localize.LocaleChanged += UpdateLocale;
	}

	private void OnDestroy()
	{
		Localize.LocaleChanged -= UpdateLocale;
	}

	void Start()
	{
		UpdateLocale();

		if (The.ZenMode)
		{
			moneyPanel.gameObject.SetActive(false);
            pcGauge.SetActive(false);
            iosGauge.SetActive(false);
		}
		else
		{
			timeSlider.interactable = false;
			timeSlider.handleRect.gameObject.SetActive(false);
		}

		moneyHightlightImage.color = new Color(1, 1, 1, 0);
    }

	void FixedUpdate()
	{
        float year = Mathf.FloorToInt(The.Game.Year);
		// The fractional part of Year is progress through the year: Year 1905.5 gives year 1905
		// and month 6, the seventh name.
		float month = 12 * (The.Game.Year - year);

		string timeLabelString = months[(int)month] + " " + (int)year;

		for (int i = 0; i < timeLabel.Count; i++)
		{
			Text label = timeLabel[i];

			label.text = timeLabelString;
		}

		var progress = (The.Game.Year - The.Game.Config.startYear) * The.Game.config.yearLength / The.Game.config.levelLength;
		timeSlider.value = progress;


		if (! The.ZenMode)
		{
			foreach (var label in moneyLabel)
			{
				label.text = The.Game.Money.StringValue;
			}

			// Below 10000 the highlight loop starts once; at or above it, a running loop is
			// stopped and the image made transparent.
			if (The.Game.Money.Value < 10000)
			{
				if (_moneyHighlightTweener == -1)
				{
					_moneyHighlightTweener = Tweener.Start(5f, HighlightMoney);
				}
			}
			else
			{
				if (_moneyHighlightTweener != -1)
				{
					Tweener.Stop(_moneyHighlightTweener);
					_moneyHighlightTweener = -1;

					moneyHightlightImage.color = new Color(1, 1, 1, 0);
				}
			}
		}

		var price = The.Game.AdvancedTrainPrice;

		// prevTrainPrice starts at -1, so the labels are written on the first call and afterwards
		// only when the price changes.
		if (price != prevTrainPrice)
		{
			for (int i = 0; i < trainPriceLabel.Count; i++)
			{
				Text label = trainPriceLabel[i];
				if (The.ZenMode)
				{
					label.text = "- - - - -";
				}
				else
				{
					label.text = Money.Prepare(price);
				}
			}
			prevTrainPrice = price;
		}

		bool anyDepartatorAvail = false;
		// A departator counts when it has no train waiting and is not NonProfit; one such
		// departator is enough.
		foreach (var dep in The.Game.Departators)
		{
			if (!dep.TrainWaiting && ! dep.NonProfit)
			{
				anyDepartatorAvail = true;
				break;
			}
		}

		if (The.ZenMode)
		{
			if (The.Game.Departators.Count > 1)
			{
				addTratinButton.ForEach(EnableButton);
			}
			else
			{
				addTratinButton.ForEach(DisableButton);
			}
		}
		else
		{
			// All four must hold: the cooldown has passed, the price is strictly below current
			// money, a departator is free, and either free play is on or level time is still below
			// the level length.
			if (_disableAddTrainButtonTime < The.Game.LevelTime  && price < The.Game.Money.Value && anyDepartatorAvail && (The.Game.FreePlay || The.Game.LevelTime < The.Game.Config.levelLength))
			{
				addTratinButton.ForEach(EnableButton);
			}
			else
			{
				addTratinButton.ForEach(DisableButton);
			}

            // The target angle runs from 90 at TrainSpawnProgress 0 to 0 at 1, and the shown angle
            // moves 10% toward it each fixed step: from 90 toward 0 it goes to 81, then 72.9. Both
            // arrows get the same angles.
            Vector3 arrowAngles = gaugeArrow.eulerAngles;
            float newAngle = Mathf.Lerp(90, 0, The.Game.TrainSpawnProgress);
            arrowAngles.z = Mathf.Lerp(arrowAngles.z, newAngle, 0.1f);
            gaugeArrow.eulerAngles = arrowAngles;
            iosGaugeArrow.eulerAngles = arrowAngles;

        }

        if (LevelBonus.UpdateRequired)
        {
            if (The.Game.LevelBonuses.Count > 0)
            {
                for (int i = 0; i < The.Game.LevelBonuses.Count; i++)
                {
                    // Bonus slots are matched to LevelBonuses by index, so there must be at least
                    // as many bonusInfos as bonuses; a null bonus leaves its slot unchanged.
                    SideScreenBonusInfo bonusInfo = UIRoot.instance.toolbar.bonusInfos[i];
                    LevelBonus bonus = The.Game.LevelBonuses[i];
                    if (bonus != null)
                    {
                        bonusInfo.image.sprite = bonus.Icon;
                        string message = bonus.BriefingMessage;
                        if (bonus.PercentageValue)
                        {
                            string passed = Money.FormatNum(Mathf.CeilToInt(bonus.PassedPart));
                            string total = Money.FormatNum(Mathf.CeilToInt(bonus.TotalPart));
                            message += String.Format("\n{0} / {1}", passed, total);
                        }
                        bonusInfo.label.text = message;
                    }
                }
            }
            LevelBonus.UpdateRequired = false;
        }
    }

	int prevTrainPrice = -1;

	public void StartTaxAnimation()
	{
		// While suppressed, UpdateTaxValue only stores the latest value; OnTaxAnimationEnded lifts
		// the flag and writes that stored value.
		_suppressTaxUpdate = true;

		reciepAnimator.Play("TaxAnimation");
		
	}

	public void OnTaxAnimationEnded()
	{
		_suppressTaxUpdate = false;
		UpdateTaxValue(_savedTax);
	}

	public void UpdateTaxValue(float value)
	{
		if (_suppressTaxUpdate)
		{
			_savedTax = value;
			return;
		}
		// The tax is cast to int before negating, so 12.7 is shown as -12.
		recipeLabel.text = string.Format(Locale.Bill, Money.Prepare(-(int)value, true));
		_savedTax = value;
	}

    private void Update()
    { 
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

}
