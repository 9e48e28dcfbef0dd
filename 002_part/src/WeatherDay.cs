using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class WeatherDay

{
    [SerializeField] private DateTime _dayDate;
    [SerializeField] private string _sunriseTime = string.Empty;
    [SerializeField] private string _sunsetTime = string.Empty;
    [SerializeField] private List<WeatherCard> _weatherCardsList;
    

    public WeatherDay()
    {
        _dayDate = default(DateTime);
    }

    /// <summary>
    /// Creates the list on first read, so callers never get null, even after deserialization or
    /// after the setter is given null.
    /// </summary>
    public List<WeatherCard> WeatherCardsList
    {
         get
         {
             _weatherCardsList = _weatherCardsList ?? new List<WeatherCard>();
             return _weatherCardsList; 
         }
        set { _weatherCardsList = value; }
    }

    public DateTime DayDate
    {
        get { return _dayDate; }
        set { _dayDate = value; }
    }

    public string SunriseTime
    {
        get { return _sunriseTime; }
        set { _sunriseTime = value; }
    }

    public string SunsetTime
    {
        get { return _sunsetTime; }
        set { _sunsetTime = value; }
    }

    /// <summary>
    /// Expects "H:mm" or "HH:mm", so "06:45" gives 6*60+45 = 405. The default empty string, or text
    /// with no colon, throws.
    /// </summary>
    public int GetSunriseMinute()
    {
        return int.Parse(_sunriseTime.Split(':')[0]) * 60 +
               int.Parse(_sunriseTime.Split(':')[1]);
    }

    public int GetSunsetMinute()
    {
        return int.Parse(_sunsetTime.Split(':')[0]) * 60 +
               int.Parse(_sunsetTime.Split(':')[1]);
    }

    /// <summary>
    /// Returns null when no card has that day time.
    /// </summary>
    public WeatherCard GetWeatherCard(DayTime dayTimeIndex)
    {
        return WeatherCardsList.FirstOrDefault(c => c.DayTime == dayTimeIndex);
    }
    public void AddCard(WeatherCard card)
    {
        WeatherCardsList.Add(card);
    }

    /// <summary>
    /// Skips null entries and returns null if the list holds no non-null card.
    /// </summary>
    public WeatherCard GetFirstNotNullableCard()
    {
        return WeatherCardsList.FirstOrDefault(card => card != null);
    }
}
