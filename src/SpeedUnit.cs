/// <summary>
/// None (0) means never saved.
/// </summary>
public enum SpeedUnit
{
    None = 0,
    KmH,
    MeterS,
    MilesH,
    FootS
}
