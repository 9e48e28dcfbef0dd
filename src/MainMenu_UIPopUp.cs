/*
 * Main menu popup whose buttons open the settings, location search, feedback and quit popups, plus
 * a background button that steps through the background names in the application settings and
 * shows the localized panorama name of the chosen one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MainMenu_UIPopUp : AnimatedPopUp
{
    public ValueButton BackgroundButton;

    protected void Awake()
    {
        BackgroundButton.Button.onClick.AddListener(OnChangeBackground);
    }

    /// <summary>
    /// ClassExtentions.NextOf steps through the names in settings order; the new value is stored
    /// before BackgroundController.UpdateBackground is called.
    /// </summary>
    public void OnChangeBackground()
    {
        List<string> backgrounds = ApplicationSettings.Settings.Backgrounds.Select(c => c.Name).ToList();
        var nextBackground = ClassExtentions.NextOf(backgrounds, MonoSingleton<UserSettings>.Instance.SettingsData.Background);
        MonoSingleton<UserSettings>.Instance.Background = nextBackground;

        BackgroundButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetPanoramaName(nextBackground);

        MonoSingleton<BackgroundController>.Instance.UpdateBackground();
    }
    public void OnPressSettingsButton()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<SettingsMenu_UIPopUp>();
    }

    public void OnPressEditLocation()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<FindLocation_UIPopUp>();
    }

    public void OnPressFeedback()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<Feedback_UIPopUp>();
    }

    public void OnPressQuitButton()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<Quit_UIPopUp>();
    }

    /// <summary>
    /// The label is refreshed on every opening from the stored background.
    /// </summary>
    public override void OnShowPopup()
    {
        base.OnShowPopup();

        BackgroundButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetPanoramaName(MonoSingleton<UserSettings>.Instance.Background);
    }
}
