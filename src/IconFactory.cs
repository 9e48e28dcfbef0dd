/*
 * Reads a weather card's time of day, cloud type, precipitation type and lightning flag into local
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconFactory : MonoSingleton<IconFactory>
{
    public void GetIcon(WeatherCard weatherCard) 
    {
        // Every time of day other than Night folds to Day, so Morning and Evening both become Day.
        DayTime daytimeCache = (
            weatherCard.DayTime == DayTime.Night) ? 
            DayTime.Night : DayTime.Day;
        
        CloudType cloudCache = weatherCard.CloudType;
        PrecipitationType precipitationCache = weatherCard.PrecipitationType;
        bool islightingCache = weatherCard.IsLighting;
    }
}
