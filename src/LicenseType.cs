/// <summary>
/// Three license levels, numbered 0, 1 and 2 in order.
/// </summary>
public enum LicenseType
{
    Free,
    Pro,
    Beta
}
