/*
 * Holds the user's units, place lists, day layout, background name and user id, and Unity
 * serializes the public unit fields together with the SerializeField private ones. Other code
 * changes the private fields only through the Set methods. GetDefaultData builds a first-run
 * instance from ApplicationSettings. The place lists compare places by LocationData's value
 * equality, and AddLastLocation keeps the recent places newest first, holding at most five.
 */
using System;
using UnityEngine;

/// <summary>
/// The user's settings: units, places, day layout, background (by name) and user id.
/// </summary>
[Serializable]
public class SettingsData
{
    private const int LAST_LOCATIONS_COUNT = 5;

    public SpeedUnit SpeedUnit;
    public PressureUnit PressureUnit;
    public TemperatureUnit TemperatureUnit;

    /// <summary>
    /// Created here so that LocationSettingsData is never null on a new instance, and
    /// SetLocationSettings swaps it as a whole.
    /// </summary>
    [SerializeField] private LocationSettingsData _locationSettingsData = new LocationSettingsData();
    [SerializeField] private UILayout _uiLayout;
    [SerializeField] private string _background;
    [SerializeField] private string _userID;

    public LocationSettingsData LocationSettingsData
    {
        get { return _locationSettingsData; }
    }

    public UILayout UILayout
    {
        get { return _uiLayout; }
    }

    public string Background
    {
        get { return _background; }
    }

    public string UserID
    {
        get { return _userID; }
    }

    /// <summary>
    /// Celsius, km/h and hPa, the application's default layout and background, and a new user id.
    /// </summary>
    public static SettingsData GetDefaultData()
    {
        // The units are set explicitly because each unit enum's default value is None.
        var data = new SettingsData
        {
            TemperatureUnit = TemperatureUnit.Celsius,
            SpeedUnit = SpeedUnit.KmH,
            PressureUnit = PressureUnit.hPa
        };
        data.SetUILayout(ApplicationSettings.Settings.DefaultLayout);
        data.SetBackground(ApplicationSettings.Settings.DefaultBackground.Name);
        // Each call makes a new GUID, so two calls give different ids.
        data.SetUserID(Guid.NewGuid().ToString());
        return data;
    }

    public string GetTemperatureSymbol()
    {
        // Any unit but Fahrenheit, None included, shows °C.
        return TemperatureUnit == TemperatureUnit.Fahrenheit ? "°F" : "°C";
    }

    public bool IsFavouriteLocation(LocationData locationData)
    {
        // Contains uses LocationData.Equals, so a separate copy with the same values counts as a
        // favourite.
        return _locationSettingsData.FavouriteLocations.Contains(locationData);
    }

    /// <summary>
    /// Puts the place first in the recent places, without repeats, keeping the newest five.
    /// </summary>
    public void AddLastLocation(LocationData locationData)
    {
        var lastLocations = _locationSettingsData.LastLocations;
        // Removing an equal entry first keeps each place once: with [A,B,C,D,E], adding C gives
        // [C,A,B,D,E].
        lastLocations.Remove(locationData);
        lastLocations.Insert(0, locationData);
        // Adding a new F to five places gives [F,A,B,C,D,E], a count of 6, so the one item at
        // index 5 is dropped.
        if (lastLocations.Count > LAST_LOCATIONS_COUNT)
            lastLocations.RemoveRange(LAST_LOCATIONS_COUNT, lastLocations.Count - LAST_LOCATIONS_COUNT);
    }

    public void SetUILayout(UILayout layout)
    {
        _uiLayout = layout;
    }

    public void SetLocationSettings(LocationSettingsData locationSettingsData)
    {
        _locationSettingsData = locationSettingsData;
    }

    public void SetBackground(string background)
    {
        _background = background;
    }

    public void SetUserID(string userID)
    {
        _userID = userID;
    }
}
