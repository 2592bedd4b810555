/// <summary>
/// Three interaction modes: controlling paths, painting rails, or erasing objects.
/// </summary>
public enum InteractionMode {
	PathControl,
	RailPainting,
	ObjectsErasing
}
