/// <summary>
/// A pair of grid coordinates.
/// </summary>
public struct IntPoint
{
	public int x;
	public int y;

	public IntPoint(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
