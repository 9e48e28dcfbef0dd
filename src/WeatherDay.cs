/*
 * Holds one day's date, its sunrise and sunset as hours:minutes strings, and the weather cards for
 * its times of day. WeatherCardsList creates its list on first read, so it never returns null,
 * even after null has been set. Cards are looked up by DayTime, and null entries are skipped. The
 * older-version region adds morning, day, evening and night accessors that keep at most one card
 * per time of day by removing before adding, and a Randomize helper that fills the day with
 * made-up cards.
 */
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

    public int GetSunriseMinute()
    {
        // Example: "06:45" gives 6 * 60 + 45 = 405. A string without ':' or with non-numeric parts
        // throws, and so does the empty default.
        return int.Parse(_sunriseTime.Split(':')[0]) * 60 +
               int.Parse(_sunriseTime.Split(':')[1]);
    }

    public int GetSunsetMinute()
    {
        return int.Parse(_sunsetTime.Split(':')[0]) * 60 +
               int.Parse(_sunsetTime.Split(':')[1]);
    }

    public WeatherCard GetWeatherCard(DayTime dayTime)
    {
        // Returns the earliest match or null when the day has no card for that time.
        return WeatherCardsList.FirstOrDefault(c => c != null && c.DayTime == dayTime);
    }
    /// <summary>
    /// No duplicate check; a second card for the same time is kept, but GetWeatherCard still
    /// returns the earlier one.
    /// </summary>
    public void AddCard(WeatherCard card)
    {
        WeatherCardsList.Add(card);
    }

    public WeatherCard GetFirstNotNullableCard()
    {
        return WeatherCardsList.FirstOrDefault(card => card != null);
    }

    #region Older version

    public DateTime date { get => DayDate; set => DayDate = value; }
    public string sunrise { get => SunriseTime; set => SunriseTime = value; }
    public string sunset { get => SunsetTime; set => SunsetTime = value; }

    /// <summary>
    /// The card of that time of day in the card list; setting replaces it (null removes it).
    /// </summary>
    public WeatherCard morning { get => GetWeatherCard(DayTime.Morning); set => SetCard(DayTime.Morning, value); }
    public WeatherCard day { get => GetWeatherCard(DayTime.Day); set => SetCard(DayTime.Day, value); }
    public WeatherCard evening { get => GetWeatherCard(DayTime.Evening); set => SetCard(DayTime.Evening, value); }
    public WeatherCard night { get => GetWeatherCard(DayTime.Night); set => SetCard(DayTime.Night, value); }

    private void SetCard(DayTime dayTime, WeatherCard card)
    {
        // Removes every card for that time, including duplicates added through AddCard.
        WeatherCardsList.RemoveAll(c => c != null && c.DayTime == dayTime);
        if (card == null) return;
        // Relabels the card to the slot it is assigned to, so a Day card set as morning becomes a
        // Morning card.
        card.DayTime = dayTime;
        AddCard(card);
    }

    public string getSunrise() { return SunriseTime; }
    public string getSunset() { return SunsetTime; }

    public void SetAllToNull()
    {
        WeatherCardsList.Clear();
    }

    /// <summary>
    /// Replaces the cards with four random ones (night, morning, day, evening) on this day's date.
    /// </summary>
    public void Randomize()
    {
        SetAllToNull();
        // Hours 0, 6, 12 and 18 give four cards.
        for (int hour = 0; hour < 24; hour += 6)
        {
            var card = new WeatherCard();
            card.SetCardTime(hour);
            card.Date = _dayDate.Date.AddHours(hour);
            // Random.Range with ints excludes the upper bound, so temperature falls in -20..29;
            // the ranges below work the same way.
            card.Temperature = UnityEngine.Random.Range(-20, 30);
            card.Humidity = UnityEngine.Random.Range(20, 100);
            card.Pressure = UnityEngine.Random.Range(980, 1040);
            card.WindSpeed = UnityEngine.Random.Range(0, 40);
            card.WindDirection = "N";
            // Range(0, 4) yields 0 to 3, cast straight to CloudType by value.
            card.CloudType = (CloudType)UnityEngine.Random.Range(0, 4);
            AddCard(card);
        }
    }

    #endregion
}
