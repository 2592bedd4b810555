/// <summary>
/// Compass names for grid directions, usable wherever a Dir value is taken.
/// </summary>
public static class Compass
{
	public const int S = Dir.South;
}
