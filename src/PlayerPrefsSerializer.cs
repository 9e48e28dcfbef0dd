using UnityEngine;

/// <summary>
/// The chosen location is kept in PlayerPrefs as JSON text; the forecast is read back from the
/// file that UserSettings.SaveWeatherData writes.
/// </summary>
public static class PlayerPrefsSerializer
{
    private const string LOCATION_KEY = "Location";

    public static void Save(string key, LocationData location)
    {
        PlayerPrefs.SetString(key, WeatherDataJSONTool.LocationDataToJSON(location).ToString());
    }

    public static void SaveLocationData(LocationData location)
    {
        Save(LOCATION_KEY, location);
    }

    /// <summary>
    /// Returns null when no location was saved.
    /// </summary>
    public static LocationData LoadLocationDataFromJSON()
    {
        string json = PlayerPrefs.GetString(LOCATION_KEY);
        return string.IsNullOrEmpty(json) ? null : WeatherDataJSONTool.ParseLocationDataFromJSON(new JSONObject(json));
    }

    /// <summary>
    /// Returns null when no forecast was saved.
    /// </summary>
    public static WeatherData LoadWeatherDataFromJSON()
    {
        JSONObject json = PersistentDataTool.LoadJSONWeatherData();
        return json == null ? null : WeatherDataJSONTool.ParseJSONToWeatherData(json);
    }
}
