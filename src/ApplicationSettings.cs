/// <summary>
/// Caches application settings loaded from ResourcesManager on the first read of Settings; calling
/// LoadSettings again replaces the cached data.
/// </summary>
public static class ApplicationSettings
{
    private static ApplicationSettingsData _settings;

    public static ApplicationSettingsData Settings
    {
        get
        {
            if (_settings == null)
            {
                LoadSettings();
            }

            return _settings;
        }
    }

    public static void LoadSettings()
    {
        _settings = ResourcesManager.LoadApplicationData();
    }
}
