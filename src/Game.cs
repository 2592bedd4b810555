// The central game controller class
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

[ AddComponentMenu( "RV3D/Game/GameController" ) ]
public class Game : MonoBehaviour
{
	/// <summary>
	/// Per-scene tuning serialized in the inspector. The controller reads these values directly
	/// through config or Config.
	/// </summary>
	[ System.Serializable ] public class GameConfig
	{
		/// <summary>
		/// When this is false, Start pushes the first check to the departure curve's value at level
		/// time 0. When true, the first check stays at level time 1 and spawns a train then.
		/// </summary>
		public bool sheduleFirstTrainImmediately;

		public float startMoney;
		public bool startOnPause;
		public List <AudioClip> music;

		public float railsSurfaceHeight = 10;
		public float cellSize = 2;
		public float levelLength = 300;

		/// <summary>
		/// Year is startYear plus LevelTime divided by yearLength, so with 1800 and 15 a level time
		/// of 45 gives year 1803.
		/// </summary>
		public float startYear = 1800;
		public float yearLength = 15;

		/// <summary>
		/// Evaluated at the current level time to give the delay before the next scheduling check.
		/// The default falls linearly from 30 at time 0 to 20 at time 5.
		/// </summary>
		public AnimationCurve departureInterval = AnimationCurve.Linear( 0, 30, 5, 20 );

		public float penaltyDepot = 1;
		public float penaltyMoving = .5f;

		/// <summary>
		/// The yearly tax is the larger of minYearlyTax and taxRate times the year's income. With
		/// 1000 and 0.1, an income of 15000 gives 1500, while 8000 gives 1000.
		/// </summary>
		public float minYearlyTax = 1000;
		public float taxRate = .1f;

		public float railCost = 200;
		public float railRefund = 170;
	}

	public GameConfig config;

	private GridRenderer _gridRenderer;
	private InteractionMode _interactionMode;

	private float _speedMultiplier;
	/// <summary>
	/// Level time of the next scheduling check. Together with _lastTimeToCheckNewTrain it marks the
	/// interval that TrainSpawnProgress reports on.
	/// </summary>
	private float _timeToCheckNewTrain = 1;
	private float _lastTimeToCheckNewTrain;
	/// <summary>
	/// Set to false when the last computed delay was 1 second or less. The next check then only
	/// moves the check time forward and spawns no train.
	/// </summary>
	private bool  _spawnWhenCheck = true;
	/// <summary>
	/// Holds the whole year last taxed, while _lastYearIncome adds up income since then and feeds
	/// Tax.
	/// </summary>
	private int   _lastTaxesYear;
	private float _lastYearIncome;
	
	private bool _paused, _showGrid;

	private float _levelTime, _timeDelta;
	[HideInInspector] public float Year;

	private bool _ended;
	[HideInInspector] public bool FreePlay;
	[HideInInspector] public int  DeliveredTrains;
	
	[HideInInspector] public bool GridMeshIsDirty;
	
	private List <Rail>            _rails;
	private List <Train>           _trains;
	private List <Departator>      _departators;
	private List <DefeatLimiter>   _defeatLimiters;
	private List <LevelBonus>      _levelBonuses;
	private Money                  _money;
	private RailPainter            _painter;
	private Eraser                 _eraser;
	private World                  _world;
	private CameraLimiter          _cameraLimiter;
	public  float                  LastActivityTime;
	[HideInInspector] public DelayedCityObjectSheduler DelayedObjectSheduler;
	[HideInInspector] public CityManager               CityManager;

	private Dictionary <Depot.DepotColor, Dictionary <Depot.DepotColor, float>> _trainCostCorrection;

	[HideInInspector] public int TrainIndex;
	[HideInInspector] public int LastReceivedTrainIndex;
	[HideInInspector] public bool WasPaused;
	/// <summary>
	/// Time2x and Time4x add up the scaled level time spent at exactly 2x and 4x speed.
	/// </summary>
	[HideInInspector] public float Time2x;
	[HideInInspector] public float Time4x;
	[HideInInspector] public bool MegatrainCrash;
	[HideInInspector] public int TrainsCrashed;
	[HideInInspector] public bool PreventVictory;

	/// <summary>
	/// Largest Trains.Count seen, updated at the end of every FixedUpdate.
	/// </summary>
	private int _maxSimultaneousTrains;
	
	#region Properties
	public float    LevelTime  { get { return _levelTime;  } }
	public float    TimeDelta  { get { return _timeDelta;  } }
	public bool     Ended      { get { return _ended;      } }

	public List <Rail>            Rails              { get { return _rails;            } }
	public List <Train>           Trains             { get { return _trains;           } }
	public List <Departator>      Departators        { get { return _departators;      } }
	public List <DefeatLimiter>   DefeatLimiters     { get { return _defeatLimiters;   } }
	public List <LevelBonus>      LevelBonuses       { get { return _levelBonuses;     } }
	public Money                  Money              { get { return _money;            } }
	public RailPainter            Painter            { get { return _painter;          } }
	public Eraser                 Eraser             { get { return _eraser;           } }
	public World                  World              { get { return _world;            } }
	public CameraLimiter          CameraLimiter      { get { return _cameraLimiter;    } }
	public Dictionary <Depot.DepotColor, Dictionary <Depot.DepotColor, float>> 	TrainCostCorrection  { get { return _trainCostCorrection; } }

	public int MaxSimultaneousTrains {
		get { return _maxSimultaneousTrains; }
	}

	public bool Cheated { get; private set; }	// true if player used cheats

	public InteractionMode InteractionMode
	{
		get { return _interactionMode; }

		set
		{
			_interactionMode = value;
			// Any mode change counts as player activity and is stamped in level time.
			LastActivityTime = LevelTime;

			// Each mode also decides whether the grid is shown. RailPainting starts a painter path
			// and the other two modes cancel it. Erasing also marks the mesh dirty so that Update
			// builds the erase mesh before the grid appears.
			switch ( value )
			{
				case InteractionMode.PathControl :
					Painter.CancelPath();
					_showGrid = false;
					break;

				case InteractionMode.RailPainting :
					Painter.StartPath();
					_showGrid = true;
					break;

				case InteractionMode.ObjectsErasing :
					Painter.CancelPath();
					GridMeshIsDirty = true;
					_showGrid = true;
					break;
			}

			UIRoot.instance.toolbar.UpdateSwitchMode();
			
			if ( InteractionModeChanged != null )
				InteractionModeChanged();
		}
	}

	public float SpeedMultiplier
	{
		get { return _speedMultiplier; }

		set
		{
			_speedMultiplier = value;
			UIRoot.instance.toolbar.UpdateSpeedSlider();
		}
	}

	public bool  IsPaused()
	{
		return Paused;
	}
	
	public bool  Paused
	{
		get { return _paused; }

		set
		{
			// Effects are frozen or resumed only on a real change of state after the first second
			// of level time. The flag and the speed slider are updated in every case.
			if ( _paused != value && LevelTime > 1 )
			{
				var particleSystems = FindObjectsOfType <ParticleSystem>();

				if ( value == true )
				{
					foreach ( var ps in particleSystems ) 
						PauseParticleSystem( ps );

                    // The list is rebuilt on each pause, so resuming touches only the animations
                    // that this pause actually stopped.
                    _pausedAnimations.Clear();
                    foreach ( var anim in FindObjectsOfType <Animation>() )
                        PauseAnimation( anim );
					
					SteamStats.Paused();
				}
				else
				{
					foreach ( var ps in particleSystems ) 
						ps.Play();

					foreach ( var anim in _pausedAnimations )
					{
						// An animation destroyed while paused leaves a null entry, and that entry
						// is skipped.
						if ( anim != null )
						{
							foreach ( AnimationState animState in anim )
								animState.speed = 1f;
						}
					}
				}
			}

			_paused = value;
			UIRoot.instance.toolbar.UpdateSpeedSlider();
		}
	}

    private List<Animation>  _pausedAnimations = new List<Animation>();

    /// <summary>
    /// Freezes an enabled, playing Animation by setting every state's speed to 0 and records it.
    /// Resuming sets the speed back to 1, not to whatever speed it had before.
    /// </summary>
    public void PauseAnimation( Animation anim )
    {
        if ( anim.enabled == true && anim.isPlaying == true )
        {
            foreach ( AnimationState animState in anim )
                animState.speed = 0f;
            _pausedAnimations.Add( anim );
        }
    }
    
	public void PauseParticleSystem( ParticleSystem ps )
	{
		ps.Pause();
	}
	#endregion
	
	/// <summary>
	/// Sets The.Game before any Start method runs, creates the empty entity lists, and builds the
	/// world grid over the terrain's x and z size. The scene must contain objects named Terrain and
	/// CameraLimiter.
	/// </summary>
	private void Awake()
	{
		The.Game = this;

		_rails          = new List <Rail>();
		_trains         = new List <Train>();
		_departators    = new List <Departator>();
		_defeatLimiters = new List <DefeatLimiter>();
		_levelBonuses   = new List <LevelBonus>();
		
		_ended = false;
		
		Application.targetFrameRate = 60;

		var terrain = GameObject.Find( "Terrain" ).GetComponent <Terrain>();
		terrain.tag = "DontCollide";
		
		_cameraLimiter = GameObject.Find( "CameraLimiter" ).GetComponent <CameraLimiter>();
		
		_world = new World( config.cellSize );
		_world.Generate( Vector2.zero, new Vector2( terrain.terrainData.size.x, terrain.terrainData.size.z ) );

		_eraser = new GameObject( "Eraser" ).AddComponent <Eraser>();

		CityManager = new GameObject( "CityManager" ).AddComponent <CityManager>();

		Year = config.startYear;

		TrainFactory.SetDefaultDescriptors();
		VagonFactory.SetDefaultDescriptors();

		_trainCostCorrection = new Dictionary <Depot.DepotColor, Dictionary <Depot.DepotColor, float>>();

		// Per-level setup is found by reflection. A public method of LevelSettings with the same
		// name as the current scene is invoked with no arguments, and scenes without such a method
		// keep the defaults.
		var levelSettings = new LevelSettings();
		MethodInfo method = levelSettings.GetType().GetMethod( SceneUtils.SceneName );
		if ( method != null )
			method.Invoke( levelSettings, new object[] {} );

		Settings.MusicVolumeChanged += OnMusicVolumeChanged;
		Settings.SoundVolumeChanged += OnSoundVolumeChanged;
	}

	void Start()
	{
		UIRoot.instance.toolbar.Hide( true );

		// The painter must exist before the InteractionMode assignment below, because the
		// PathControl branch of that setter calls Painter.CancelPath.
		_painter  = new RailPainter();
		_money    = gameObject.AddComponent <Money>();

		Money.Set( ( int )config.startMoney );

		_gridRenderer = gameObject.AddComponent <GridRenderer>();

		// LevelTime is still 0 here, so this assignment never freezes particles or animations; it
		// only sets the flag.
		Paused = Config.startOnPause;
		SpeedMultiplier = 1;
		InteractionMode = InteractionMode.PathControl;
		gameObject.AddComponent <HotKeys>();
		
		var obj = Instantiate( UIRoot.instance.objectivesDialogPrefab.gameObject );
		obj.transform.SetParent( UIRoot.instance.dialogsLayer, false );

		if ( config.sheduleFirstTrainImmediately == false ) // normal case
			_timeToCheckNewTrain = CurrentTrainDepartureDelay;

		// The first tax falls when Year next crosses a whole number.
		_lastTaxesYear = ( int )Year;

		MusicSetup();
		
		// Adding zero income only refreshes the toolbar's tax display.
		Income( 0 );

		var tooltip = Instantiate( UIRoot.instance.tooltipPrefab.gameObject );
		TooltipPrototype.Init( tooltip.GetComponent <TooltipPrototype>(), UIRoot.instance.tooltipsLayer );
	}

	void OnDestroy()
	{
		Settings.MusicVolumeChanged -= OnMusicVolumeChanged;
		Settings.SoundVolumeChanged -= OnSoundVolumeChanged;
	}

	/// <summary>
	/// In order, this advances scaled level time, derives Year, charges the yearly tax, schedules
	/// trains, checks for victory and looks for near misses. Time.deltaTime read inside FixedUpdate
	/// is the fixed step.
	/// </summary>
	void FixedUpdate()
	{
		if ( Paused == false && Ended == false )
		{
			_timeDelta  = Time.deltaTime * SpeedMultiplier;
			_levelTime += TimeDelta;

			if ( SpeedMultiplier == 2 )
				Time2x += TimeDelta;
			else if ( SpeedMultiplier == 4 )
				Time4x += TimeDelta;
		}

		// In free play and in zen mode Year stops advancing, so the yearly tax below can no longer
		// trigger.
		if ( FreePlay == false && The.ZenMode == false )
			Year = config.startYear + LevelTime/config.yearLength;

		if ( Paused == false && Ended == false )
		{
			// Taxes
			if ( The.ZenMode == false && _lastTaxesYear != ( int )Year )
			{
				_lastTaxesYear = ( int )Year;
				// The tax is captured before income is reset. ApplyTax then subtracts it after a
				// 0.5 second tween, reading it back from userData.
				int tax = Tax;
				UIRoot.instance.toolbar.StartTaxAnimation();

				_lastYearIncome = 0;
				Income( 0 );
				Tweener.Start( .5f, ApplyTax, null, null, tax );
				
				CommonAudio.MovePanel();

				if ( YearEnded != null )
					YearEnded();
			}

			// Check for incoming trains
			if ( The.ZenMode == false )
			{
				CheckNewTrain();

				// Check level exit conditions
				if ( LevelTime > Config.levelLength && Trains.Count == 0 )
				{
					int trainsInDepots = 0;

					foreach ( var d in Departators )
						if ( d.TrainWaiting )
							trainsInDepots++;

					if ( FreePlay == false && trainsInDepots == 0 && PreventVictory == false )
						EndWithVictory( false );
				}
			}
		}

		// Close crossing
		if ( SteamStats.GotCloseCrossing == false )
		{
			foreach ( var trainA in Trains )
			{
				foreach ( var trainB in Trains )
				{
					if ( trainA == trainB )
						continue;

					if ( trainA.Paused || trainB.Paused )
						continue;

					if ( trainA.Crashed || trainB.Crashed )
						continue;

					// Squared distance between each collider's nearest bound point to the other
					// train's position.
					float distance = ( trainA.GetComponent<Collider>().ClosestPointOnBounds(trainB.transform.position) - 
									   trainB.GetComponent<Collider>().ClosestPointOnBounds(trainA.transform.position) ).sqrMagnitude;

					// A reading in the 0.5 to 1.5 window is stored. A later, larger reading counts
					// as a close crossing, meaning the trains came close and began to separate.
					// The single stored value is shared by all pairs, and any pair outside the
					// window clears it.
					if ( distance < 1.5f && distance > 0.5f )
					{
						if ( prevCloseCrossingValue != null && prevCloseCrossingValue.Value < distance )
							SteamStats.CloseCrossing();
						else
							prevCloseCrossingValue = distance;
					}
					else
						prevCloseCrossingValue = null;
				}
			}
		}

		_maxSimultaneousTrains = Mathf.Max( MaxSimultaneousTrains, Trains.Count );
	}

	/// <summary>
	/// Acts only on the tween's final step, charging the tax held in userData at a point that
	/// Utils.GetPointUnderCursor derives from a fixed screen position.
	/// </summary>
	void ApplyTax( float t, Tweener.Info info )
	{
		if ( info.last )
		{
			int safeMargin = 265;
			Money.Change( -( int )info.userData, Utils.GetPointUnderCursor( new Vector2( safeMargin, 75 ) ) );
		}
	}
	
	/// <summary>
	/// Every frame, each rail's Used flag is cleared and then set on the rail pair of every cell
	/// any train currently affects, so Used is true only while a train covers it.
	/// </summary>
	void LateUpdate()
	{
		foreach ( var rail in Rails )
			rail.Used = false;

		foreach ( var train in Trains )
			foreach ( var cell in train.AffectedCells )
				cell.RailPair.Used = true;
	}
	#region Trains
	/// <summary>
	/// Price of the best train TrainFactory offers for the current year.
	/// </summary>
	public int AdvancedTrainPrice
	{
		get { return TrainFactory.GetBestTrainForYear( The.Game.Year ).price; }
	}

	/// <summary>
	/// Each filter falls back to its input when it would leave nothing. The filters are: depots
	/// that are not NonProfit and are either idle or allowed to dispatch; then those with no train
	/// waiting; then those with the fewest departures. Ties are broken at random, so departures of
	/// 3, 1 and 1 pick one of the two depots with 1.
	/// </summary>
	private Departator BestDepartator
	{
		get
		{
			var validDepots = It.Filter( Departators, CanDepotSpawn );

			if ( validDepots.Count == 0 )
				validDepots = Departators;
			
			var nonOccupyiedDepots = It.Filter( validDepots, IsDepotFree );

			if ( nonOccupyiedDepots.Count == 0 )
				nonOccupyiedDepots = validDepots;
			
			int minDeparted = It.Min( nonOccupyiedDepots, GetTrainsDeparted );
			List <Departator> bestDepots = new List <Departator>();

			foreach ( var d in nonOccupyiedDepots )
				if ( d.TrainsDeparted == minDeparted )
					bestDepots.Add( d );

			return bestDepots[ Random.Range( 0, bestDepots.Count ) ];
		}
	}

	bool CanDepotSpawn( Departator d ) { return !d.NonProfit && ( !d.TrainWaiting || d.DispatchAllowed ); }
	bool IsDepotFree( Departator d ) { return !d.TrainWaiting; }
	int  GetTrainsDeparted( Departator d ) { return d.TrainsDeparted; }

	/// <summary>
	/// Chooses among all depots except the given one, taking those with the fewest trains targeted
	/// and breaking ties at random. SheduleTrain calls this only when there are at least two
	/// depots, so the candidates are never empty there.
	/// </summary>
	public Departator GetBestTargetDepot( Departator except )
	{
		List <Departator> targetCandidates = new List <Departator>();

		foreach ( var d in Departators )
			if ( d != except )
				targetCandidates.Add( d );

		int minTargeted = It.Min( targetCandidates, GetTrainsTargeted );
		List <Departator> bestTargets = new List <Departator>();

		foreach ( var target in targetCandidates )
			if ( target.TrainsTargeted == minTargeted )
				bestTargets.Add( target );

		return bestTargets[ Random.Range( 0, bestTargets.Count ) ];
	}

	int GetTrainsTargeted( Departator d ) { return d.TrainsTargeted; }

	/// <summary>
	/// With fewer than two depots nothing happens and no events fire. An advanced train is charged
	/// AdvancedTrainPrice after it is scheduled, except in zen mode.
	/// </summary>
	public void SheduleTrain( bool advanced )
	{
		if ( Departators.Count < 2 )
			return;

		var depot = BestDepartator;
		depot.ScheduleTrain( advanced, GetBestTargetDepot( depot ) );

		if ( TrainSheduled != null )
			TrainSheduled();

		if ( advanced == true )
		{
			if ( The.ZenMode == false )
				Money.Change( -AdvancedTrainPrice, Utils.GetPointUnderCursor( new Vector2( 330, 20 ) ) );

			if ( AdvancedTrainSheduled != null )
				AdvancedTrainSheduled();
		}
	}

	[HideInInspector] public bool PauseTrainScheduling;

	/// <summary>
	/// Acts once level time reaches the check time, provided the level length has not passed or
	/// free play is on. While PauseTrainScheduling is set the check time does not move, so a check
	/// runs on the first step after the flag clears. A delay of 20 at LevelTime 40 sets the next
	/// check at 60.
	/// </summary>
	void CheckNewTrain()
	{
		if ( LevelTime >= _timeToCheckNewTrain )
		{
			if ( LevelTime <= config.levelLength || FreePlay == true )
			{
				if ( PauseTrainScheduling == false )
				{
					if ( _spawnWhenCheck == true )
						SheduleTrain( false );

					float delay = CurrentTrainDepartureDelay;
					
					_lastTimeToCheckNewTrain = _timeToCheckNewTrain;
					_timeToCheckNewTrain = LevelTime + delay;
					_spawnWhenCheck = ( delay > 1 );
				}
			}
		}
	}

	/// <summary>
	/// Fraction of the current interval that has passed. With the last check at 40, the next at 60
	/// and LevelTime 50, it returns 0.5. It returns 0 when the coming check will not spawn a train.
	/// </summary>
	public float TrainSpawnProgress
	{
		get
		{
			if ( _spawnWhenCheck == false )
				return 0;
			else
			{
				return ( LevelTime - _lastTimeToCheckNewTrain )/( _timeToCheckNewTrain - _lastTimeToCheckNewTrain );
			}
		}
	}

    private float?  prevCloseCrossingValue;

	private float CurrentTrainDepartureDelay
	{
		get { return config.departureInterval.Evaluate( LevelTime ); }
	}
	#endregion
	/// <summary>
	/// The grid mesh is rebuilt only when flagged dirty and only in building or erasing modes, so
	/// in PathControl the flag stays set. The renderer is enabled only when the mode wants a grid
	/// and the mesh is current.
	/// </summary>
	void Update()
	{
		// Update grid visuals
		if ( GridMeshIsDirty == true )
		{
			switch ( InteractionMode )
			{
				case InteractionMode.RailPainting :
					Painter.RebuildAvailableCellsList();
					_gridRenderer.RebuildMesh( GridRenderer.MeshType.Build );
					GridMeshIsDirty = false;
					break;

				case InteractionMode.ObjectsErasing :
					_gridRenderer.RebuildMesh( GridRenderer.MeshType.Erase );
					GridMeshIsDirty = false;
					break;
			}
		}

		var renderer = _gridRenderer.GetComponent <Renderer>();
		bool needGrid = _showGrid && !GridMeshIsDirty;

		if ( renderer && needGrid != renderer.enabled )
			renderer.enabled = needGrid;

		// Sets Cheated and, on every frame the four keys are held together, adds 10000 to both
		// taxable income and the balance.
		if ( Input.GetKey( KeyCode.R ) && Input.GetKey( KeyCode.I ) && Input.GetKey( KeyCode.C ) && Input.GetKey( KeyCode.H ) )
		{
			Cheated = true;
			The.Game.Income( 10000 );
			The.Game.Money.Change( 10000, Vector3.zero );
		}
	}

	public GameConfig Config
	{
		get { return config; }
	}

	/// <summary>
	/// If any DefeatLimiter disallows winning, that limiter's defeat is shown instead. Otherwise
	/// this switches to PathControl, shows the victory dialog and sets Ended, which stops level
	/// time.
	/// </summary>
	public void EndWithVictory( bool afterFreeplay )
	{
		if ( Ended == true )
			return;

		foreach ( var defeatLimiter in DefeatLimiters )
		{
			if ( defeatLimiter.AllowWin == false )
			{
				EndWithDefeat( defeatLimiter );
				return;
			}
		}

		InteractionMode = InteractionMode.PathControl;
		var dialog = Instantiate( UIRoot.instance.victoryDialogPrefab.gameObject );
		dialog.transform.SetParent( UIRoot.instance.dialogsLayer, false );

		_ended = true;
	}

	/// <summary>
	/// In free play a defeat becomes a victory with afterFreeplay set to true. Otherwise the defeat
	/// dialog shows the limiter's message.
	/// </summary>
	public void EndWithDefeat( DefeatLimiter limiter )
	{
		if ( Ended == true )
			return;

		if ( FreePlay == true )
		{
			EndWithVictory( true );
			return;
		}

		InteractionMode = InteractionMode.PathControl;
		var obj  = Instantiate( UIRoot.instance.defeatDialogPrefab.gameObject );
		var dialog = obj.GetComponent <DefeatDialog>();

		dialog.transform.SetParent( UIRoot.instance.dialogsLayer, false );
		dialog.reasonPhrase = limiter.DefeatMessage;

		_ended = true;
	}

	public void Restart()
	{
		SceneUtils.LoadScene( SceneUtils.SceneName );
	}

	public void ToMap()
	{
		SceneUtils.LoadScene( "menu" );
	}

	/// <summary>
	/// Clears Ended and turns on free play, which freezes Year and stops taxes, victory checks and
	/// bonus counting. It then schedules a train at once if there are at least two depots.
	/// </summary>
	public void ContinueFreeplay()
	{
		_ended = false;

		FreePlay = true;
		Paused = false;
		SheduleTrain( false );
	}

    public It.Action TrainStopeed;
    public It.Action TrainArrivedWrongCity;
    public It.Action RailRemoved;
	public It.Action RailBroken;
	public It.Action TrainSheduled;
	public It.Action AdvancedTrainSheduled;
	public It.Action InteractionModeChanged;
	public It.Action RailPainted;
	public It.Action RailsSwitched;
	/// <summary>
	/// These typed events feed the level bonus counters: TrainRecieved, TrainCrashed and
	/// ObjectsDestroyed.
	/// </summary>
	public Departator.TrainAction  TrainDeparted;
	public Departator.TrainAction  TrainCrashed;
	public Departator.TrainRecieved TrainRecieved;
	public Eraser.ObjectsDestroyed ObjectsDestroyed;
	public It.Action YearEnded;

	/// <summary>
	/// Adds an AudioSource that ignores the listener volume, so music follows MusicVolume while
	/// AudioListener.volume carries the sound volume. It plays a random clip from config.music on a
	/// loop, so that list must not be empty.
	/// </summary>
	public void MusicSetup()
	{
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().ignoreListenerVolume = true;
		GetComponent<AudioSource>().clip = Config.music[Random.Range(0, Config.music.Count)];
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().volume = Settings.MusicVolume;
		GetComponent<AudioSource>().Play();

		AudioListener.volume = Settings.SoundVolume;
	}

	private void OnMusicVolumeChanged()
	{
		GetComponent <AudioSource>().volume = Settings.MusicVolume;
	}

	private void OnSoundVolumeChanged()
	{
		AudioListener.volume = Settings.SoundVolume;
	}

	/// <summary>
	/// Adds to the current tax year's income and refreshes the shown tax. Only positive amounts are
	/// passed to SteamStats.MoneyEarned.
	/// </summary>
	public void Income( float amount )
	{
		_lastYearIncome += amount;
		UIRoot.instance.toolbar.UpdateTaxValue( Tax );

		if ( amount > 0 )
			SteamStats.MoneyEarned( ( int )amount );
	}

	/// <summary>
	/// The value is cut to an int after taking the maximum, so income 12345 at a rate of 0.1 gives
	/// 1234.
	/// </summary>
	private int Tax 
	{
		get { return ( int )Mathf.Max( config.minYearlyTax, _lastYearIncome * config.taxRate ); }
	}
}
