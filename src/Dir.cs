/// <summary>
/// Grid directions as one bit each, clockwise from Up. Up is +y on the grid (+z in the world) and
/// Right is +x, as Cell.GetSibling and Rail.RailPoint use them. A set of directions is the OR of
/// its bits.
/// </summary>
public static class Dir
{
	public const int Center = 0;
	public const int Up = 1;
	public const int UpRight = 2;
	public const int Right = 4;
	public const int DownRight = 8;
	public const int Down = 16;
	public const int DownLeft = 32;
	public const int Left = 64;
	public const int UpLeft = 128;

	public const int North = Up;
	public const int East = Right;
	public const int South = Down;
	public const int West = Left;

	/// <summary>
	/// The eight single directions, clockwise from Up.
	/// </summary>
	public static readonly int[] All = new int[8] { Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft };

	/// <summary>
	/// Half a turn. Works on masks of several bits too: 1 + 8 gives 16 + 128. Center stays Center.
	/// </summary>
	public static int GetOpposite(int dir)
	{
		return RotateRight(dir, 4);
	}

	/// <summary>
	/// Turns every bit of the mask clockwise by steps eighths of a turn; UpLeft wraps to Up.
	/// Negative steps turn the other way.
	/// </summary>
	public static int RotateRight(int dir, int steps = 1)
	{
		steps = ((steps % 8) + 8) % 8;
		dir &= 0xFF;
		return ((dir << steps) | (dir >> (8 - steps))) & 0xFF;
	}

	public static int RotateLeft(int dir, int steps = 1)
	{
		return RotateRight(dir, -steps);
	}

	/// <summary>
	/// Only the signs count, like Cell.DirectionToCell: (3, -1) gives DownRight and (0, 0) Center.
	/// </summary>
	public static int FromDelta(int dx, int dy)
	{
		int sx = dx > 0 ? 1 : (dx < 0 ? -1 : 0);
		int sy = dy > 0 ? 1 : (dy < 0 ? -1 : 0);
		switch (sy * 3 + sx)
		{
			case 3 - 1: return UpLeft;
			case 3: return Up;
			case 3 + 1: return UpRight;
			case -1: return Left;
			case 1: return Right;
			case -3 - 1: return DownLeft;
			case -3: return Down;
			case -3 + 1: return DownRight;
			default: return Center;
		}
	}
}
