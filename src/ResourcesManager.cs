/*
 * Wraps Unity Resources loading for UI layouts, application settings, the country list and
 * parallax backgrounds, looked up by name where needed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class ResourcesManager
{
    private const string UI_LAYOUT_PATH = "Settings/UILayouts/{0}";
    private const string APP_SETTINGS_PATH = "Settings/ApplicationSettings";
    private const string BACKGROUNDS_PATH = "Prefabs/Backgrounds/";

    public static List<UILayout> Layouts;

    public static T LoadResource<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    public static UILayout LoadUILayout(string layoutName)
    {
        // All layouts load once and stay cached in Layouts, so later calls only search the list.
        // First throws when no layout has the requested name.
        if (Layouts == null)
            Layouts = Resources.LoadAll<UILayout>(string.Format(UI_LAYOUT_PATH, string.Empty)).ToList();

        return Layouts.First(c => c.name.Equals(layoutName));
    }

    public static JSONArray LoadCountries()
    {
        return new JSONArray(Resources.Load<TextAsset>("Countries").text);
    }

    public static ApplicationSettingsData LoadApplicationData()
    {
        return Resources.Load<ApplicationSettingsData>(APP_SETTINGS_PATH);
    }

    public static ParallaxBackground LoadBackground(string name)
    {
        // Backgrounds are not cached and load again on every call. First throws when none has the
        // requested name.
        var backgrounds = Resources.LoadAll<ParallaxBackground>(string.Format(BACKGROUNDS_PATH));
        return backgrounds.First(c => c.Name.Equals(name));
    }
}
