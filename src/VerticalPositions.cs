/// <summary>
/// Three vertical placement values, Top, Center and Down, numbered 0 to 2.
/// </summary>
public enum VerticalPositions : int
{
	Top,
	Center,
	Down
}
