/// <summary>
/// Keys of the string files, looked up by name.
/// </summary>
public enum LocalizationKey
{
    kmh,
    ms,
    mph,
    fpsec
}
