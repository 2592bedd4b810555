/// <summary>The map's building blocks that some level scenes carry (see README).</summary>
public static class Features
{
	public static void Place(int season, int level)
	{
	}
}
