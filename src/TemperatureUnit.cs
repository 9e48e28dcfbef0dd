/// <summary>
/// None (0) means never saved.
/// </summary>
public enum TemperatureUnit
{
    None = 0,
    Celsius,
    Fahrenheit
}
