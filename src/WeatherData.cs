/*
 * Holds one location's forecast: its update time, its location and an ordered list of days, all
 * stored through Unity's field serialization. The older-version region adds a city-info
 * constructor that copies the city into a LocationData, a few legacy fields and aliases, a loading
 * flag and Save, which turns the whole object into JSON and persists it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class WeatherData
{
    [SerializeField] private DateTime _updateTime;
    [SerializeField] private LocationData _locationData;
    [SerializeField] private List<WeatherDay> _weatherDaysList;

    /// <summary>
    /// Leaves the day list null: getDay then returns null and AddDayToList needs a list, while
    /// setDay creates one.
    /// </summary>
    public WeatherData()
    {
         
    }
    public WeatherData(DateTime updateTime, LocationData locationData, List<WeatherDay> weatherDaysList)
    {
        _updateTime = updateTime;
        _locationData = locationData;
        _weatherDaysList = weatherDaysList;
    }
    public WeatherData(LocationData inf)
    {
        _weatherDaysList = new List<WeatherDay>();
        _locationData = inf;
    }

    public List<WeatherDay> WeatherDaysList
    {
        get { return _weatherDaysList; }
    }
    public DateTime UpdateTime
    {
          get { return _updateTime; }
          set { _updateTime = value; }
    }

    public LocationData LocationData
    {
         get { return _locationData; }
         set { _locationData = value; }
    }

    public WeatherDay getDay(int index)
    {
        if (_weatherDaysList == null) return null;
        // Matching by IndexOf finds a day only at its first position. Example: list [A, B, A] with
        // index 2 gives IndexOf(A) = 0, so nothing matches and null is returned. Negative or
        // too-large indexes also end up here.
        var foundItem = _weatherDaysList.FirstOrDefault(day => _weatherDaysList.IndexOf(day) == index);
        if (foundItem!=null) return foundItem;
        else
        {
            // Logs and returns null rather than throwing, so callers must check the result.
            LogCollector.LogError("Day with index" + index + "not found");
            return null;
        }
    }
     public void AddDayToList(WeatherDay data)
     {
         _weatherDaysList.Add(data);
     }

    #region Older version

    public CityInfo _cityInfo;
    public int weather_id;
    public WeatherCard _currentConditions;
    /// <summary>
    /// Private and without SerializeField, so Unity does not store it and it is false after
    /// deserialization.
    /// </summary>
    private bool _isLoading;

    /// <summary>
    /// The older version's place; it is also kept as the LocationData.
    /// </summary>
    public WeatherData(CityInfo inf)
        : this(new LocationData { Name = inf.CityName, Country = inf.CountryName, Latitude = inf.latitude, Longitude = inf.longitude, UTC = inf.UTC })
    {
        _cityInfo = inf;
    }

    /// <summary>
    /// Same backing field as UpdateTime.
    /// </summary>
    public DateTime _timeOfUpdate { get => _updateTime; set => _updateTime = value; }

    /// <summary>
    /// Appends the day to the day list.
    /// </summary>
    public void setDay(WeatherDay day)
    {
        (_weatherDaysList = _weatherDaysList ?? new List<WeatherDay>()).Add(day);
    }

    public bool isLoading() { return _isLoading; }
    public void setIsLoading(bool isLoading) { _isLoading = isLoading; }

    /// <summary>
    /// Saves this forecast as the program saves its current forecast.
    /// </summary>
    public void Save()
    {
        // Serializes this whole object, including the older-version fields, into a JSON string
        // before saving.
        PersistentDataTool.SaveJSONWeatherData(WeatherDataJSONTool.WeatherDataToJSON(this));
    }

    #endregion


}
