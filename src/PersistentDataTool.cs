/*
 * Writes each JSONObject as its compact text to a fixed file name under
 * Application.persistentDataPath, and reads a file back by parsing its whole text into a new
 * JSONObject. Settings, forecast and location each have their own file. Each save overwrites that
 * file, a load of a file that is not there gives null, and RemoveFiles deletes all three files.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the settings, forecast and location as JSON files under Application.persistentDataPath.
/// </summary>
public static class PersistentDataTool
{
    private const string SETTINGS_FILE = "settings.json";
    private const string WEATHER_FILE = "weather.json";
    private const string LOCATION_FILE = "location.json";

    public static void SaveJSONSettingsData(JSONObject data)
    {
        Save(SETTINGS_FILE, data);
    }

    /// <summary>
    /// Returns null when no settings file exists.
    /// </summary>
    public static JSONObject LoadJSONSettingsData()
    {
        return Load(SETTINGS_FILE);
    }

    public static void SaveJSONWeatherData(JSONObject data)
    {
        Save(WEATHER_FILE, data);
    }

    public static JSONObject LoadJSONWeatherData()
    {
        return Load(WEATHER_FILE);
    }

    public static void SaveJSONLocationData(JSONObject data)
    {
        Save(LOCATION_FILE, data);
    }

    public static void RemoveFiles()
    {
        // File.Delete does nothing when the file is absent, so this works whichever files were
        // saved before.
        File.Delete(GetPath(SETTINGS_FILE));
        File.Delete(GetPath(WEATHER_FILE));
        File.Delete(GetPath(LOCATION_FILE));
    }

    private static string GetPath(string fileName)
    {
        // Path.Combine puts the platform's separator between the data folder and the name, as in
        // the data folder followed by settings.json.
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    private static void Save(string fileName, JSONObject data)
    {
        // WriteAllText creates the file or replaces all of its earlier content.
        File.WriteAllText(GetPath(fileName), data.ToString());
    }

    private static JSONObject Load(string fileName)
    {
        string path = GetPath(fileName);
        // The existence check is what turns a never-saved file into null, since ReadAllText on a
        // missing path would throw.
        return File.Exists(path) ? new JSONObject(File.ReadAllText(path)) : null;
    }
}
