/*
 * Root of the game UI that scales its canvas, fades the screen in and out and sizes side bars so
 * the toolbar stays within a 16:9 area. It turns mouse input into world actions: a left press
 * raycasts to the rails plane and keeps the cell only if the current interaction mode can use it.
 * Otherwise the drag pans the camera; release swaps rails, finishes a painted path or erases the
 * cell. With no button held the camera scrolls at screen edges, and FixedUpdate returns to path
 * control after an idle timeout.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIRoot : MonoBehaviour
{
	/// <summary>
	/// Seconds of level time without recorded activity before FixedUpdate switches back to path
	/// control.
	/// </summary>
	const float InactiveTimeout = 10f;
	public const int InterfaceScaleStartWidth = 1920;

	private static UIRoot _instance;

	public ToolBar toolbar;
	public CancelPaintingUI cancelPaintingUI;

	public RectTransform iconsLayer;
	public RectTransform infoLayer;
	public RectTransform dialogsLayer;
	public RectTransform textsLayer;
	public RectTransform tooltipsLayer;
	public Image fader;

	public TrainUI trainUiPrefab;
	public MenuDialog menuDialogPrefab;
	public OptionsDialog optionsDialogPrefab;
	public PaintingPrice paintingPricePrefab;
	public GameObject penaltyLabelPrefab;
	public ObjectivesDialog objectivesDialogPrefab;
	public TooltipPrototype tooltipPrefab;
	public DefeatDialog defeatDialogPrefab;
	public VictoryDialog victoryDialogPrefab;
	public GameObject moneyChangeLabelPrefab;
	public BridgeUI bridgeUiPrefab;
	public CityUI cityUiPrefab;

	public Sprite progressPassedSprite;
	public Sprite progressFailedSprite;

	public Sprite[] progressSprites;

	public Sprite advancedTrainsSprite;
	public Sprite collectMoneySprite;
	public Sprite destroyObjectsSprite;
	public Sprite doNotDestroyObjectsSprite;
	public Sprite noCrashesSprite;
	public Sprite noRailsRemovingSprite;
	public Sprite noTrainControlSprite;
	public Sprite noWrongCitiesSprite;
	public Sprite railsPaintedSprite;
	public Sprite spendMoneySprite;
	public Sprite crashesSprite;
	public Sprite noPauseSprite;
	public Sprite wrongCitiesSprite;

	public RectTransform[] blackBars;

	private int _screenWidth;

	public static UIRoot instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Set when a left press keeps no cell; OnPointerMove then pans, and the tutorial holds its
	/// steps.
	/// </summary>
	private bool _movingCamera;
	[HideInInspector]
	public bool movingCamera
	{
		get { return _movingCamera; }
	}

	void Awake()
	{
		_instance = this;

		Settings.InterfaceScaleChanged += OnScaleChanged;
	}

	void Start()
	{
		Tweener.Start( 1f, FadeInTweener );

		OnScaleChanged();
	}

	void OnScaleChanged()
	{
		FixScale( gameObject );
	}

	/// <summary>
	/// Doubles the user scale above 1080 pixels of height, e.g. scale 1 on a 1440-pixel-tall screen
	/// becomes 2; the object needs a CanvasScaler.
	/// </summary>
	public static void FixScale( GameObject ui )
	{
		float scale = Settings.InterfaceScale;
		if ( Screen.height > 1080 )
		{
			scale *= 2;
		}
		ui.GetComponent<CanvasScaler>().scaleFactor = scale;
	}

	/// <summary>
	/// Fades from opaque to clear; the IgnorePointerEvents added on the last frame is removed by
	/// FadeOut before darkening again.
	/// </summary>
	private void FadeInTweener( float t, Tweener.Info info )
	{
		fader.gameObject.SetActive( true );
		fader.color = new Color( 0, 0, 0, 1.0f - t );
		
		if ( info.last )
		{
			fader.gameObject.AddComponent<IgnorePointerEvents>();
		}
	}

	public void FadeOut( It.Action callback )
	{
		var ipe = fader.gameObject.GetComponent<IgnorePointerEvents>();
		if ( ipe != null )
		{
			Destroy( ipe );
		}

		// FadeOutTweener reads the callback from info.userData and calls it when the screen is
		// fully black.
		Tweener.Start( 1f, FadeOutTweener, null, null, callback );
	}

	private void FadeOutTweener( float t, Tweener.Info info )
	{
		fader.color = new Color( 0, 0, 0, t );

		if ( info.last )
		{
			var callback = info.userData as It.Action;
			callback();
		}
	}

	void OnDestroy()
	{
		Settings.InterfaceScaleChanged -= OnScaleChanged;
		_instance = null;
	}

	void FixedUpdate()
	{
		// Only when idle past the timeout, not already in path control, with no pressed cell and
		// no unpaid painted path.
		if ( The.Game.LevelTime - The.Game.LastActivityTime > InactiveTimeout &&
		     The.Game.InteractionMode != InteractionMode.PathControl && 
		     _interactiveCell == null &&
		     The.Game.Painter.TotalPrice == 0 )
		{
			The.Game.InteractionMode = InteractionMode.PathControl;
		}
	}

	void Update()
	{
		OnPointerMove();

		// Side bars fill what exceeds a 16:9 width, e.g. 2560×1080 gives 1920 and bars of 320
		// pixels each, clamped to zero on narrower screens; dividing by the local scale converts
		// to canvas units.
		var width = Screen.height/9f*16f;
		var totalWidth = Screen.width - width;
		var blackBarsSize = Mathf.Max( 0, totalWidth*0.5f );
		var blackBarsTrueSize = blackBarsSize/transform.localScale.x;
		foreach ( var blackBar in blackBars )
		{
			var rtDelta = blackBar.sizeDelta;
			rtDelta.x = blackBarsTrueSize;
			blackBar.sizeDelta = rtDelta;
		}

		RectTransform toolbarRt = toolbar.gameObject.GetComponent<RectTransform>();
		// The toolbar anchors are inset by the bar's share of the width, 320/2560 = 0.125 per side
		// in that example.
		float toolbarOffset = blackBarsSize / Screen.width;
		toolbarRt.SetMinAnchorX( toolbarOffset );
		toolbarRt.SetMaxAnchorX( 1 - toolbarOffset );

		RectTransform gaugeRt = toolbar.gauge.GetComponent<RectTransform>();
		gaugeRt.SetAnchoredPositionX(-blackBarsTrueSize);
	}

	Cell _interactiveCell;
	Vector3 _prevCursorPos;
	bool _mousePressed;

	public void OnPointerDown()
	{
		_mousePressed = true;
		_prevCursorPos = Utils.MousePos;

		if ( Utils.MouseButton == 0 ) // Left button
		{
			_interactiveCell = null;
			_movingCamera = false;

			bool cellHit = false;

			Ray ray = Utils.GetRayFromCursor( Utils.MousePos );

			if ( !cellHit )
			{
				{
					// Get under cursor
					Plane plane = new Plane( Vector3.up, new Vector3( 0, The.Game.Config.railsSurfaceHeight, 0 ) );
					float t;
					if ( plane.Raycast( ray, out t ) )
					{
						_interactiveCell = The.Game.World.GetCellAtPoint( ray.GetPoint( t ) );
					}
				}


				if ( _interactiveCell != null )
				{
					switch ( The.Game.InteractionMode )
					{
						case InteractionMode.PathControl:
							// Path control keeps only swappable cells; the swap happens on
							// release.
							if ( !_interactiveCell.RailPair.AllowSwap )
							{
								_interactiveCell = null;
							}
							break;
						case InteractionMode.RailPainting:
							// A press that cannot start painting at the cell swaps its rails
							// instead, if allowed, and then falls through to camera panning.
							if ( !The.Game.Painter.MoveToCell( _interactiveCell, true ) )
							{
								if ( _interactiveCell.RailPair.AllowSwap )
								{
									CommonAudio.SwitchRails();
									_interactiveCell.RailPair.Swap();
								}
								_interactiveCell = null;
							}
							break;
						case InteractionMode.ObjectsErasing:
							// Erasing needs deletables or rails on the cell, inside the build
							// area.
							if ( ( _interactiveCell.deletables.Count == 0 && _interactiveCell.RailPair.Mask == 0 ) || _interactiveCell.OutOfBuildArea )
							{
								_interactiveCell = null;
							}
							break;
					}
				}

				cellHit = ( _interactiveCell != null );
			}

			if ( !cellHit )
			{
				_movingCamera = true;
			}
		}
		else if ( Utils.MouseButton == 1 )
		{
			// The right button discards the painted path and starts an empty one.
			if ( The.Game.InteractionMode == InteractionMode.RailPainting )
			{
				The.Game.Painter.CancelPath();
				The.Game.Painter.StartPath();
			}
		}
	}

	/// <summary>
	/// Called from Update every frame, so it also drives edge scrolling.
	/// </summary>
	public void OnPointerMove()
	{
		if ( _mousePressed )
		{
			if ( _interactiveCell != null )
			{
				switch ( The.Game.InteractionMode )
				{
					case InteractionMode.PathControl:
						break;
					case InteractionMode.RailPainting:
					{
						// Get under cursor
						Ray ray = Utils.GetRayFromCursor( Utils.MousePos );
						Plane plane = new Plane( Vector3.up, new Vector3( 0, The.Game.Config.railsSurfaceHeight, 0 ) );
						float t;
						if ( plane.Raycast( ray, out t ) )
						{
							var p = ray.GetPoint( t );
							Cell cell = The.Game.World.GetCellAtPoint( p );
							if ( cell != null )
							{
								The.Game.Painter.MoveToCell( cell, MathUtils.DistanceSquare( cell.Bounds.center, p ) );
							}
						}
						
						break;
					}
					case InteractionMode.ObjectsErasing:
						break;
				}
			}
			else if ( movingCamera )
			{
				// Panning subtracts the ground movement between the previous and current cursor,
				// ignoring height, so the point under the cursor stays under it.
				Vector3 p1 = Utils.GetPointUnderCursor( _prevCursorPos );
				_prevCursorPos = Utils.MousePos;

				Vector3 p2 = Utils.GetPointUnderCursor( _prevCursorPos );

				Vector3 delta = p2 - p1;
				delta.y = 0;
				Camera.main.transform.position -= delta;
			}
		}
		else
		{
			Vector3 p = Utils.MousePos;
			Vector3 delta = Vector3.zero;

			// A cursor within about two pixels of a border scrolls along x or z; the bottom edge
			// moves toward +z, scaled by ScrollSpeed and frame time.
			if ( p.x <= 1 )
			{
				delta.x = -1;
			}
			else if ( p.x >= Screen.width - 2 )
			{
				delta.x = 1;
			}

			if ( p.y <= 1 )
			{
				delta.z = 1;
			}
			else if ( p.y >= Screen.height - 2 )
			{
				delta.z = -1;
			}
			Camera.main.transform.position += delta * Settings.ScrollSpeed * Time.smoothDeltaTime;
		}
	}

	public void OnPointerUp()
	{
		if ( Utils.MouseButton == 0 ) // Left button
		{
			if ( _interactiveCell != null )
			{
				switch ( The.Game.InteractionMode )
				{
					case InteractionMode.PathControl:
						if ( _interactiveCell.RailPair.AllowSwap )
						{
							_interactiveCell.RailPair.Swap();
							CommonAudio.SwitchRails();
							if ( The.Game.RailsSwitched != null )
							{
								The.Game.RailsSwitched();
							}
						}
						break;
					case InteractionMode.RailPainting:
							The.Game.Painter.FinishPath();
							// Начинаем сразу перестраивать путь, чтобы длина пути с наложенными рельсами вычислялась правильно.
							The.Game.Painter.StartPath();
							if ( The.Game.RailPainted != null )
							{
								The.Game.RailPainted();
							}
						break;
					case InteractionMode.ObjectsErasing:
						The.Game.GridMeshIsDirty = true;
						// The summed penalties of the cell's deletables must be below current
						// money, e.g. 100 against 100 erases nothing.
						if ( _interactiveCell != null && !_interactiveCell.deleteRestricted && !_interactiveCell.OutOfBuildArea )
						{
							int penalty = 0;
							var deletables = _interactiveCell.deletables;
							for ( int i = 0; i < deletables.Count; ++i )
							{
								Deletable deletable = deletables[i];
								penalty += deletable.penalty;
							}

							if ( penalty < The.Game.Money.Value )
							{
								The.Game.Eraser.ClearCell( _interactiveCell, true, true, null, true );
							}
						}
						break;
				}
				_interactiveCell = null;
				// A completed cell action resets the idle timeout checked in FixedUpdate.
				The.Game.LastActivityTime = The.Game.LevelTime;
			}
			_movingCamera = false;
		}
		else if ( Utils.MouseButton == 1 )
		{
			if ( The.Game.InteractionMode == InteractionMode.RailPainting )
			{
				The.Game.Painter.CancelPath();
				The.Game.GridMeshIsDirty = true;
			}
		}
		_mousePressed = false;
	}
}
