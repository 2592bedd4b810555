/*
 * Snaps a GameObject onto the cell grid using a footprint given in cells and a facade direction.
 * GetCellsAreaBounds computes the world bounds of that footprint. It also works in edit mode,
 * where it reads the config from the scene object named Game. At runtime, Place uses these bounds
 * either to centre and orient the object or, with freeplace, to scatter it inside them. The
 * remaining members convert facings into rotations, offsets and Dir values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CellAligned : MonoBehaviour
{
	public int width = 1;
	public int height = 1;

	public bool freeplace;
	public bool slightlyRotated = true;
	public FacadeDirection direction;
	public enum FacadeDirection { North, East, South, West }

	public Vector3 positionCorrection;
	private Vector3 _prevCell;

	/// <summary>
	/// Placement only happens in play mode, so editing a scene never moves the object.
	/// </summary>
	virtual protected void Start()
	{
		if (Application.isPlaying)
			Place();
	}

	virtual protected void Update()
	{
	}

	virtual protected void OnDrawGizmos()
	{
	}

	virtual protected void FixedUpdate()
	{
	}

	virtual protected void Place()
	{
		Bounds bounds = GetCellsAreaBounds();
		// freeplace only applies to objects with a collider or renderer; any other object is
		// snapped and oriented like the rest.
		if (freeplace && (gameObject.GetComponent<Collider>() != null || gameObject.GetComponent<Renderer>() != null))
		{
			transform.Rotate(Vector3.forward, Random.value * 360f);
			World.PlaceObjectInBounds(gameObject, bounds);
		}
		else
		{
			transform.position = bounds.center;
			Vector3 transformRotation = transform.rotation.eulerAngles;
			transformRotation.y = GetRotation();
			transform.eulerAngles = transformRotation;
		}
	}

	/// <summary>
	/// The facing maps to 0, 90, 180 or -90 degrees around Y. slightlyRotated adds random jitter
	/// between -7 and 7 degrees, so repeated calls give different results.
	/// </summary>
	protected float GetRotation()
	{
		float angle = 0;
		if (direction == FacadeDirection.East)
			angle = 90;
		else if (direction == FacadeDirection.South)
			angle = 180;
		else if (direction == FacadeDirection.West)
			angle = -90;
		if (slightlyRotated)
			angle += Random.value * 14 - 7;
		return angle;
	}

	public Bounds GetCellsAreaBounds() {
		return GetCellsAreaBounds(null);
	}

	public Bounds GetCellsAreaBounds(Vector3? center)
	{
		Game.GameConfig gameConfig = Application.isPlaying ? The.Game.Config : GameObject.Find("Game").GetComponent<Game>().Config;

		float cellSize = gameConfig.cellSize;

		float boundsWidth = width * cellSize;
		float boundsHeight = height * cellSize;

		// The correction moves from the object's reference cell to the footprint centre. East and
		// West swap width and height because the footprint is turned. Example: North with width 3,
		// height 1 and cellSize 2 gives (2, 0, 0).
		Vector3 boundsCorrection = Vector3.zero;
		if (!freeplace)
			switch(direction)
			{
				case FacadeDirection.North:
					boundsCorrection = new Vector3(0.5f * (boundsWidth - cellSize), 0, -0.5f * (boundsHeight - cellSize));
					break;
				case FacadeDirection.East:
					boundsCorrection = new Vector3(-0.5f * (boundsHeight - cellSize), 0, -0.5f * (boundsWidth - cellSize));
					break;
				case FacadeDirection.South:
					boundsCorrection = new Vector3(-0.5f * (boundsWidth - cellSize), 0, 0.5f * (boundsHeight - cellSize));
					break;
				case FacadeDirection.West:
					boundsCorrection = new Vector3(0.5f * (boundsHeight - cellSize), 0f, 0.5f * (boundsWidth - cellSize));
					break;
			}

		// The position, minus positionCorrection and the facing correction, is rounded to whole
		// cells, and then both corrections are added back. Example: cellSize 2 and x 3.1 round to
		// 4.
		Vector3 boundsCenter = ((center.HasValue ? center.Value : gameObject.transform.position) - positionCorrection) - boundsCorrection;
		boundsCenter = new Vector3(Mathf.Round(boundsCenter.x / cellSize) * cellSize, 0f, Mathf.Round(boundsCenter.z / cellSize) * cellSize);
		boundsCenter.y = gameConfig.railsSurfaceHeight;
		boundsCenter = boundsCenter + positionCorrection + boundsCorrection;

		// Bounds are one cell tall, with width and height swapped for East and West.
		Vector3 boundsSize = ((this.direction == FacadeDirection.East) || (this.direction == FacadeDirection.West)) ?
			new Vector3(boundsHeight, cellSize, boundsWidth) :
			new Vector3(boundsWidth, cellSize, boundsHeight);

		return new Bounds(boundsCenter, boundsSize);
	}

	public static FacadeDirection GetRandomFacadeDirection()
	{
		return (FacadeDirection) Random.Range(0, 4);
	}

	/// <summary>
	/// Width and height are halved with integer division. Width 5 and height 3 facing South give
	/// (2, -1); West uses the halved width for y.
	/// </summary>
	public static IntPoint GetFacadePointCorrection(FacadeDirection dir, int width, int height) {
		IntPoint correction = new IntPoint(0, 0);
		width /= 2;
		height /= 2;
		switch(dir)
		{
			case FacadeDirection.North:
					break;
			case FacadeDirection.East:
				correction.x = width;
				break;
			case FacadeDirection.South:
				correction.x = width;
				correction.y = -height;
				break;
			case FacadeDirection.West:
				correction.y = -width;
				break;
		}
		return correction;
	}

	/// <summary>
	/// Enum values outside the four facings give Center.
	/// </summary>
	public int Direction
	{
		get {
			switch(direction)
			{
				case FacadeDirection.East: return Dir.Right;
				case FacadeDirection.West: return Dir.Left;
				case FacadeDirection.South: return Dir.Down;
				case FacadeDirection.North: return Dir.Up;
				default: return Dir.Center;
			}
		}
	}
}
