/*
 * Starts a Flurry analytics session when the singleton starts, using the key from the license
 * data, then logs the current language as an event, the app version and the user's ID.
 */
using System.Collections.Generic;
using Analytics;
using I2.Loc;
using UnityEngine;

public class FlurryManager : MonoSingleton<FlurryManager>
{
    protected void Start()
    {
        OnStartApp();
    }

    protected void OnStartApp()
    {
        string flurryKey = MonoSingleton<LicenseManager>.Instance.LicenseData.FlurryKey;
        Flurry.Instance.StartSession(string.Empty, flurryKey);
        Flurry.Instance.LogEvent("event",new Dictionary<string, string>(){  {"Language",LocalizationManager.CurrentLanguage}});
        Flurry.Instance.LogAppVersion(Application.version);
        Flurry.Instance.LogUserID(MonoSingleton<UserSettings>.Instance.SettingsData.UserID);
    }
}
