/// <summary>
/// Two foliage shapes, square or round, held as a plain enum value.
/// </summary>
public enum FoliageType {
    Square,
    Round
}
