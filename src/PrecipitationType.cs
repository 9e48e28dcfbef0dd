/// <summary>
/// The lower-case names are the older version's names for the same values.
/// </summary>
public enum PrecipitationType
{
    None,
    RainLow,
    RainMedium,
    RainHigh,
    SnowRain,
    SnowLow,
    SnowHigh,
    none = None,
    sky_clear = None,
    rain_low = RainLow,
    rain_medium = RainMedium,
    rain_high = RainHigh,
    snow_and_rain = SnowRain,
    snow_low = SnowLow,
    snow_high = SnowHigh
}
