/*
 * Singleton that owns the user's unit, background and location settings. Settings and location are
 * loaded lazily on first access and cached. Every unit setter changes the cached SettingsData and
 * saves it whole, as JSON through PersistentDataTool and as three PlayerPrefs ints for the units.
 * On Start it writes defaults on a first launch or when any unit int reads 0. Weather data is
 * saved as JSON together with its location.
 */
using UnityEngine;

public class UserSettings : MonoSingleton<UserSettings> {
    private SettingsData _settingsData;
    private LocationData _locationData;

    /// <summary>
    /// ??= loads once and then keeps the instance. RemoveAllSettings nulls the fields so the next
    /// read loads again.
    /// </summary>
    public SettingsData SettingsData => _settingsData ??= LoadSettingsData();
    public LocationData LocationData => _locationData ??= LoadLocation();


    public void Start() {
        IsFirstLaunch();
        CheckSettingsResources();
    }

    #region Check

    public void CheckSettingsResources() {
        int speedPrefs = PlayerPrefs.GetInt("SpeedUnit");
        int preassurePrefs = PlayerPrefs.GetInt("PressureUnit");
        int temperaturePrefs = PlayerPrefs.GetInt("TemperatureUnit");
        // PlayerPrefs.GetInt returns 0 for a missing key, so a missing key triggers defaults. A
        // unit stored with numeric value 0 does too.
        if (temperaturePrefs == 0 || preassurePrefs == 0 || speedPrefs == 0) {
            SetDefaultParameters();
        }
    }

    #endregion

    #region First Launch

    public bool IsFirstLaunch() {
        // Until SetHasPlayed runs (SaveLocation calls it), every launch counts as first and resets
        // the settings to defaults.
        if (PlayerPrefs.GetInt("HasPlayed") == 0) {
            SetDefaultParameters();
            return true;
        }

        return false;
    }

    public void SetDefaultParameters() {
        var defaultData = SettingsData.GetDefaultData();
        SaveSettingsData(defaultData);
    }

    public void SetHasPlayed() {
        PlayerPrefs.SetInt("HasPlayed", 1);
    }

    #endregion

    #region Settings

    public SpeedUnit GetSpeedUnits() {
        return SettingsData.SpeedUnit;
    }

    public void SetSpeedUnits(SpeedUnit newUnit) {
        // Reading SettingsData loads it if needed, and the same instance is then changed and saved
        // whole.
        SettingsData.SpeedUnit = newUnit;
        SaveSettingsData(SettingsData);
    }

    public TemperatureUnit GetTemperatureUnits() {
        return SettingsData.TemperatureUnit;
    }

    public void SetTemperatureUnits(TemperatureUnit newUnit) {
        SettingsData.TemperatureUnit = newUnit;
        SaveSettingsData(SettingsData);
    }

    public PressureUnit GetPressureUnits() {
        return SettingsData.PressureUnit;
    }

    public void SetPreassureUnits(PressureUnit newUnit) {
        SettingsData.PressureUnit = newUnit;
        SaveSettingsData(SettingsData);
    }

    public TemperatureUnit Temperature { get => GetTemperatureUnits(); set => SetTemperatureUnits(value); }
    public SpeedUnit Speed { get => GetSpeedUnits(); set => SetSpeedUnits(value); }
    public PressureUnit Pressure { get => GetPressureUnits(); set => SetPreassureUnits(value); }

    public string Background {
        get => SettingsData.Background;
        set {
            SettingsData.SetBackground(value);
            SaveSettingsData(SettingsData);
        }
    }

    #endregion

    #region Location

    /// <summary>
    /// Sets the cache directly, so LocationData returns the new value without reloading.
    /// </summary>
    public void SaveLocation(LocationData locationData) {
        SetHasPlayed();
        PlayerPrefsSerializer.Save("Location", locationData);
        _locationData = locationData;
    }

    public void SaveCurrentLocation(LocationData data) {
        // Writes through the serializer only and leaves the cached _locationData unchanged.
        PlayerPrefsSerializer.SaveLocationData(data);
    }

    public LocationData LoadLocation() {
        return PlayerPrefsSerializer.LoadLocationDataFromJSON();
    }

    #endregion

    #region JSONData

    public SettingsData LoadSettingsData() {
        JSONObject jsonData = PersistentDataTool.LoadJSONSettingsData();

        // When no JSON is stored, defaults are returned but not saved until a setter or
        // SetDefaultParameters runs.
        return jsonData == null
            ? SettingsData.GetDefaultData()
            : WeatherDataJSONTool.ParseJSONToSettingsObject(jsonData);
    }

    public void SaveSettingsData(SettingsData data) {
        // Null data is ignored without writing anything.
        if (data == null) return;
        var jsonObject = WeatherDataJSONTool.ParseSettingsDataToJSON(data);
        PersistentDataTool.SaveJSONSettingsData(jsonObject);
        // These ints are what CheckSettingsResources reads on Start.
        PlayerPrefs.SetInt("SpeedUnit", (int)data.SpeedUnit);
        PlayerPrefs.SetInt("PressureUnit", (int)data.PressureUnit);
        PlayerPrefs.SetInt("TemperatureUnit", (int)data.TemperatureUnit);
    }

    public void SaveSettingsData() {
        SaveSettingsData(SettingsData);
    }

    public void SaveWeatherData(WeatherData data) {
        var jsonWeatherData = WeatherDataJSONTool.WeatherDataToJSON(data);
        PersistentDataTool.SaveJSONWeatherData(jsonWeatherData);

        // Requires data.LocationData, which is written as a separate JSON record.
        var jsonLocationData = WeatherDataJSONTool.LocationDataToJSON(data.LocationData);
        PersistentDataTool.SaveJSONLocationData(jsonLocationData);
    }


    public WeatherData LoadWeatherData(LocationData locationData) {
        return PlayerPrefsSerializer.LoadWeatherDataFromJSON();
    }

    #endregion

    /// <summary>
    /// Deletes the files, every PlayerPrefs key, including "HasPlayed", and the loaded copies, so
    /// the next launch counts as a first launch.
    /// </summary>
    public void RemoveAllSettings() {
        PersistentDataTool.RemoveFiles();
        PlayerPrefs.DeleteAll();
        // Clearing the caches makes the next SettingsData or LocationData read load again from
        // storage.
        _settingsData = null;
        _locationData = null;
    }
}
