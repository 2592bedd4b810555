/// <summary>The level scripts that make a few levels special, and the tutorial (see README).</summary>
public static class SpecialLevels
{
	public static void Place(int season, int level)
	{
	}
}
