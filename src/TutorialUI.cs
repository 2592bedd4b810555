/*
 * Runs a scripted tutorial as a step counter that Update advances one case at a time once level
 * time passes a trigger time. Each step shows a dialog or tooltip or subscribes to a game event,
 * then sets the next trigger time; a zero trigger stalls the sequence until an event handler sets
 * a new one. Between scripted tooltips it flashes random hints over trains and waiting
 * departators. It also moves one shared pointer along a guide path or blinks it over a button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("RV3D/Other/Tutorial")]
public class TutorialUI : MonoBehaviour
{
	public TutorialDialog imageDialogPrefab;
	public TutorialDialog textDialogPrefab;
	public RectTransform pointerPrefab;
	public RectTransform handPrefab;
	public RectTransform arrowPrefab;
	public GameObject path1;
	public GameObject path2;

	public TooltipPrototype tooltipPrototype;

	public RectTransform buildButton;
	public RectTransform addTrainButton;
	public RectTransform buildButtonIOS;
	public RectTransform addTrainButtonIOS;

	private RectTransform _buildButton;
	private RectTransform _addTrainButton;

	public List<Transform> path1points;
	public List<Transform> path2points;

	/// <summary>
	/// Index of the next step in Update's switch; past 12 no case matches and the tutorial ends.
	/// </summary>
	int _awaitingEvent = 0;
	/// <summary>
	/// Level time after which the next step fires; zero waits for an event handler. The initial 3
	/// shows the first dialog after three seconds.
	/// </summary>
	float _nextTriggerTime = 3.0f;
	TutorialDialog _dialog;

	RectTransform _tooltipSource;
	string _tooltipText;

	/// <summary>
	/// Random hints wait until 15 seconds after this hide time.
	/// </summary>
	float _tooltipHideTime;

	TooltipPrototype _tooltip;

	/// <summary>
	/// While zero, Update requests a train on each unpaused frame once three departators exist.
	/// </summary>
	int _trainsScheduled = 0;

	/// <summary>
	/// Set only by steps 0 and 1 and cleared when any step fires; it sends the blinking arrow to
	/// the build button outside rail-painting mode.
	/// </summary>
	private bool _requireBuildMode;

	void Start()
	{
		The.Game.PauseTrainScheduling = true;

		_tooltip = Instantiate( tooltipPrototype.gameObject ).GetComponent<TooltipPrototype>();
		_tooltip.Hide();
		_tooltip.transform.SetParent( UIRoot.instance.tooltipsLayer, false );

		The.Game.TrainSheduled += HandleTrainScheduled;

		path1.SetActive( false );
		path2.SetActive( false );

		// Picks the iOS buttons when they are active, so the arrow targets the visible ones.
		_buildButton = buildButtonIOS.gameObject.activeInHierarchy ? buildButtonIOS : buildButton;
		_addTrainButton = addTrainButtonIOS.gameObject.activeInHierarchy ? addTrainButtonIOS : addTrainButton;
	}

	void HandleTrainScheduled()
	{
		++_trainsScheduled;
	}

	void Update()
	{
		// Fires on the first unpaused frame after a nonzero trigger, but not while a priced path
		// is unfinished in painting mode or the camera is being dragged.
		if ( !The.Game.Paused && _nextTriggerTime > 0.0f && _nextTriggerTime < The.Game.LevelTime )
		{
			if ( The.Game.Painter.TotalPrice <= 0 || The.Game.InteractionMode != InteractionMode.RailPainting )
			{
				if ( !UIRoot.instance.movingCamera )
				{
					_requireBuildMode = false;

					switch ( _awaitingEvent )
					{
						// Steps 0 and 1 show a guide path and each wait for one painted rail path.
						case 0:
							ShowDialog( Locale.Tutorial1, false );
							_requireBuildMode = true;
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							The.Game.RailPainted += OnRailsPainted;
							path1.SetActive( true );
							_pathPosition = 0f;
							break;
						case 1:
							ShowDialog( Locale.Tutorial2, false );
							_requireBuildMode = true;
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							The.Game.RailPainted += OnRailsPainted;
							path2.SetActive( true );
							_pathPosition = 0f;
							break;
						case 2:
							ShowDialog( Locale.Tutorial3, true );
							++_awaitingEvent;
							_nextTriggerTime = The.Game.LevelTime + 5.0f;
							break;
						case 3:
							ShowDialog( Locale.Tutorial4, true );
							++_awaitingEvent;
							_nextTriggerTime = The.Game.LevelTime + 0.5f;
							break;
						// Releases the train scheduling paused in Start and waits for the first
						// departure.
						case 4:
							The.Game.PauseTrainScheduling = false;
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							The.Game.TrainDeparted += OnTrainDeparted;
							break;
						// Pauses the game behind an image dialog, whose close button unpauses it,
						// and waits for a train to arrive.
						case 5:
							ShowDialog( Locale.Tutorial5, true, true );
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							The.Game.TrainRecieved += OnTrainRecieved;
							The.Game.Paused = true;
							break;
						// Steps 6 and 8 hide the scripted tooltip and wait for a year to end.
						case 6:
						case 8:
							_tooltipSource = null;
							_tooltip.Hide();
							_tooltipHideTime = The.Game.LevelTime;
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							The.Game.YearEnded += OnYearEnded;
							break;
						case 7:
							_tooltipSource = UIRoot.instance.toolbar.recipePanel.GetComponent<RectTransform>();
							_tooltipText = Locale.Tutorial7;
							++_awaitingEvent;
							_nextTriggerTime = The.Game.LevelTime + 6.5f;
							break;
						case 9:
							_tooltipSource = UIRoot.instance.toolbar.timeSlider.GetComponent<RectTransform>();
							_tooltipText = Locale.Tutorial8;
							++_awaitingEvent;
							_nextTriggerTime = The.Game.LevelTime + 5.0f;
							break;
						// Step 11 fires after five seconds or when an advanced train is scheduled;
						// since it zeroes the trigger, step 12 then needs another such schedule.
						case 10:
							_tooltipSource = null;
							_tooltip.Hide();
							_tooltipHideTime = The.Game.LevelTime;
							++_awaitingEvent;
							The.Game.AdvancedTrainSheduled += AdvancedTrainSheduled;
							_nextTriggerTime = The.Game.LevelTime + 5.0f;
							break;
						case 11:
							ShowDialog( Locale.Tutorial9, true );
							++_awaitingEvent;
							_nextTriggerTime = 0.0f;
							break;
						case 12:
							++_awaitingEvent;
							_tooltipSource = null;
							_tooltip.Hide();
							_tooltipHideTime = The.Game.LevelTime;
							break;
					}
				}
			}
		}

		if ( _tooltipSource != null )
		{
			Vector3[] corners = new Vector3[4];
			_tooltipSource.GetWorldCorners( corners );
			_tooltip.Show( corners, _tooltipText );
		}
		else if ( _tooltipHideTime + 15.0f <= The.Game.LevelTime )
		{
			// The two lists are filled in step so one random index picks a matching target and
			// text.
			List<RectTransform> variants = new List<RectTransform>();
			List<string> messages = new List<string>();

			List<Train> trains = The.Game.Trains;
			for ( int i = 0; i < trains.Count; ++i )
			{
				Train train = trains[i];
				if ( train && train.ui && train.Destination )
				{
					if ( train.Destination.color == Depot.DepotColor.Navy )
					{
						messages.Add( Locale.Tutorial11 );
						variants.Add( train.ui.GetComponent<RectTransform>() );
					}
					else if ( train.Destination.color == Depot.DepotColor.Red )
					{
						messages.Add( Locale.Tutorial12 );
						variants.Add( train.ui.GetComponent<RectTransform>() );
					}
					else if ( train.Destination.color == Depot.DepotColor.Yellow )
					{
						messages.Add( Locale.Tutorial13 );
						variants.Add( train.ui.GetComponent<RectTransform>() );
					}
				}
			}

			List<Departator> departators = The.Game.Departators;
			for ( int i = 0; i < departators.Count; ++i )
			{
				Departator departator = departators[i];
				if ( departator.TrainWaiting )
				{
					variants.Add( departator.ui.GetComponent<RectTransform>() );
					messages.Add( Locale.Tutorial10 );
				}
			}

			if ( variants.Count > 0 )
			{
				// The hint hides after three seconds, restarting the 15-second wait.
				int r = Random.Range( 0, variants.Count );
				_tooltipSource = variants[r];
				_tooltipText = messages[r];
				Tweener.Delay( 3.0f, HideTooltip );
			}
		}

		if ( _trainsScheduled == 0 && !The.Game.Paused && The.Game.Departators.Count >= 3 )
		{
			The.Game.SheduleTrain( false );
		}

		bool usePointer = false;
		bool useArrow = false;
		// && binds tighter than ||; the arrow shows for the first 0.7 of each second, e.g. level
		// time 4.5 shows it and 4.8 hides it.
		if ( _requireBuildMode && The.Game.InteractionMode != InteractionMode.RailPainting || _awaitingEvent == 12 )
		{
			useArrow = ( The.Game.LevelTime % 1.0f ) < 0.7f;
		}
		else if ( path1.activeSelf || path2.activeSelf )
		{
			usePointer = true;
		}

		if ( usePointer || useArrow )
		{
			if ( _pointer == null || !_pointer )
			{
				_pointer = Instantiate( pointerPrefab.gameObject ).transform;
				_pointer.transform.SetParent( UIRoot.instance.dialogsLayer, false );
				_pointer.gameObject.SetActive( false );
			}
		}


		if ( usePointer )
		{
			if ( !_pointer.gameObject.activeSelf )
			{
				_pointer.gameObject.SetActive( true );
			}
		}
		else if ( _pointer != null && _pointer && _pointer.gameObject.activeSelf )
		{
			_pointer.gameObject.SetActive( false );
		}

		if ( useArrow )
		{
			if ( _arrow == null || !_arrow )
			{
				// The arrow reuses the pointer instance, so both fields drive one object, and the
				// arrow is not hidden while the pointer is in use.
				_arrow = _pointer;
				_arrow.transform.SetParent( UIRoot.instance.dialogsLayer, false );
			}
			if ( !_arrow.gameObject.activeSelf )
			{
				_arrow.gameObject.SetActive( true );
			}
		}
		else if ( _arrow != null && _arrow && _arrow.gameObject.activeSelf && !usePointer )
		{
			_arrow.gameObject.SetActive( false );
		}

		List<Transform> path = null;

		if ( _requireBuildMode && The.Game.InteractionMode != InteractionMode.RailPainting )
		{
			if ( _arrow ) _arrow.position = _buildButton.position;
			_pathPosition = 0;
		}
		else if ( _awaitingEvent == 12 )
		{
			if ( _arrow ) _arrow.transform.position = _addTrainButton.position;
			_pathPosition = 0;
		}
		else if ( path1.activeSelf )
		{
			path = path1points;
		}
		else if ( path2.activeSelf )
		{
			path = path2points;
		}

		if ( path != null )
		{
			// The integer part picks a segment and the fraction lerps along it, e.g. 2.25 is a
			// quarter of the way from point 2 to point 3; it advances one segment per unit of game
			// time.
			int point = Mathf.FloorToInt( _pathPosition );
			int nextPoint = point + 1;
			_pointer.transform.position = RectTransformUtility.WorldToScreenPoint( Camera.main, Vector3.Lerp( path[point].position, path[nextPoint].position, _pathPosition - point ));
			_pathPosition += The.Game.TimeDelta;
			// Wraps once past the last point, so the next point's index stays within the list.
			if ( _pathPosition > path.Count - 1 )
			{
				_pathPosition = 0.0f;
			}
		}
	}

	float _pathPosition;
	Transform _pointer;
	Transform _arrow;

	void HideTooltip( float t )
	{
		_tooltipSource = null;
		_tooltip.Hide();
		_tooltipHideTime = The.Game.LevelTime;
	}

	/// <summary>
	/// Unsubscribes at once, so steps 0 and 1 each consume one painted path; the next step fires
	/// five seconds later.
	/// </summary>
	void OnRailsPainted()
	{
		The.Game.RailPainted -= OnRailsPainted;
		path1.SetActive( false );
		path2.SetActive( false );
		_nextTriggerTime = The.Game.LevelTime + 5.0f;
		CloseDialog();
	}

	void OnTrainDeparted( Train train )
	{
		The.Game.TrainDeparted -= OnTrainDeparted;
		_nextTriggerTime = The.Game.LevelTime + 25.0f;
	}

	/// <summary>
	/// Points the tooltip at the receiving depot's city button until step 6 hides it ten seconds
	/// later.
	/// </summary>
	void OnTrainRecieved( bool advanced, GameObject depot, int specialTrainId )
	{
		The.Game.TrainRecieved -= OnTrainRecieved;
		_tooltipSource = depot.GetComponent<Departator>().ui.cityButton.GetComponent<RectTransform>();
		_tooltipText = Locale.Tutorial6;
		_nextTriggerTime = The.Game.LevelTime + 10.0f;
	}

	void OnYearEnded()
	{
		The.Game.YearEnded -= OnYearEnded;
		_nextTriggerTime = The.Game.LevelTime;
	}

	void AdvancedTrainSheduled()
	{
		_nextTriggerTime = The.Game.LevelTime;
	}

	/// <summary>
	/// Closes any previous dialog so at most one exists; text and canBeClosed must be set before
	/// the dialog's Start copies them.
	/// </summary>
	void ShowDialog( string text, bool allowClose, bool image = false )
	{
		CloseDialog();
		_dialog = Instantiate( image ? imageDialogPrefab.gameObject : textDialogPrefab.gameObject ).GetComponent<TutorialDialog>();
		_dialog.text = text;
		_dialog.canBeClosed = allowClose;
		_dialog.transform.SetParent( UIRoot.instance.dialogsLayer, false );
	}

	void CloseDialog()
	{
		if ( _dialog != null )
		{
			Destroy( _dialog.gameObject );
		}
		_dialog = null;
	}
}
