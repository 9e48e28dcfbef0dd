/*
 * Unity asset holding app-wide settings: sun and moon day-time ratios, license entries,
 * backgrounds and UI layouts with their defaults, a feedback mail credential and a store link.
 */
using UnityEngine;
using System.Collections.Generic;

public class ApplicationSettingsData : ScriptableObject
{
    public List<DayTimeRatio> SunRatio;
    public List<DayTimeRatio> MoonRatio;
    public List<LicenseData> LicenseData;
    public ParallaxBackground DefaultBackground;
    public List<ParallaxBackground> Backgrounds;
    public UILayout DefaultLayout;
    public List<UILayout> Layouts;
    public string FeedbackMailPassword;
    /// <summary>
    /// A value saved in the asset overrides this initializer, because Unity applies serialized
    /// field data after construction.
    /// </summary>
    public string ProVersionURL = "https://play.google.com/store/apps/details?id=com.jalnovex.animatedweather";
}
