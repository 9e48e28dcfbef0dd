/*
 * Chooses a weather sprite for a card or a day from an indexed sprite array, with fixed N/A and
 * key sprites. GetIcon checks lightning first, then precipitation, then cloud cover, and uses day
 * and night variants where they exist.
 */
using UnityEngine;

public class WeatherIconManager : MonoSingleton<WeatherIconManager>
{
    /// <summary>
    /// GetIcon reads indices 0 to 15, so the array needs at least 16 sprites in the order it
    /// expects.
    /// </summary>
    public Sprite[] icons;
    public Sprite iconNA;
    public Sprite iconKey;

    /// <summary>
    /// A null day gives the N/A icon. It prefers the Day card and otherwise uses the first card
    /// that is not null.
    /// </summary>
    public Sprite GetDayIcon(WeatherDay day)
    {
        Sprite result = iconNA;
        WeatherCard dayCard= day?.GetWeatherCard(DayTime.Day)??day?.GetFirstNotNullableCard(); 
        if (day != null && dayCard!=null)
        {

            result = GetIcon(dayCard);
        }

        return result;
    }

    public Sprite GetWeatherDayTimeIcon(WeatherCard weatherCard)
    {
        return weatherCard == null ? iconNA : GetIcon(weatherCard);
    }

    public Sprite GetIcon(WeatherCard data)
    {
        if (data.IsLighting)
        {
            return data.IsDay ? icons[10] : icons[11];
        }

        // Precipitation outranks clouds, so a storm-cloud card with low rain gets a rain icon, not
        // index 15.
        switch (data.PrecipitationType)
        {
            case PrecipitationType.RainLow:
            case PrecipitationType.RainMedium:
                return data.IsDay ? icons[6] : icons[7];
            case PrecipitationType.RainHigh:
                return icons[12];
            case PrecipitationType.SnowRain:
                return icons[14];
            case PrecipitationType.SnowLow:
                return data.IsDay ? icons[8] : icons[9];
            case PrecipitationType.SnowHigh:
                return icons[13];
            default:
                break;
        }

        switch (data.CloudType)
        {
            case CloudType.Light:
                return data.IsDay ? icons[2] : icons[3];
            case CloudType.Medium:
                return data.IsDay ? icons[4] : icons[5];
            case CloudType.Storm:
                return icons[15];
            default:
                // Any cloud type not listed gets index 0 by day or 1 by night.
                return data.IsDay ? icons[0] : icons[1];
        }
    }

    public Sprite GetEmptyIcon()
    {
        return iconNA;
    }

    public Sprite GetKeyIcon()
    {
        return iconKey;
    }
}

/// <summary>
/// Serializable so Unity can store it inside a WeatherIcon asset. It holds times of day and cloud
/// types with a lightning flag and one precipitation type.
/// </summary>
[System.Serializable]
public class WeatherIconData
{
    public DayTime[] DayTime;
    public bool IsLighting;
    public PrecipitationType PrecipitationType;
    public CloudType[] CloudType;
}

public class WeatherIcon : ScriptableObject
{
    public WeatherIconData Data;
    public Sprite IconSprite;
}
