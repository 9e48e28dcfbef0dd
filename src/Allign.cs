/// <summary>
/// Three horizontal alignment values, Left, Right and Center, numbered 0 to 2.
/// </summary>
public enum Allign : int
{
	Left,
	Right,
	Center
}
