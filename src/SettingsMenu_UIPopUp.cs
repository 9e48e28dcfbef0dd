/*
 * Settings popup whose buttons each step one preference to its next value: day layout,
 * temperature, speed and pressure units. Each change is stored in UserSettings, shown on its
 * button and announced with OnUpdateUI so other views redraw. OnShowPopup fills all four labels
 * from the stored values.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SettingsMenu_UIPopUp : AnimatedPopUp
{
    public ValueButton TemperatureButton;
    public ValueButton SpeedButton;
    public ValueButton PressureButton;
    public ValueButton LayoutButton;

    protected void Awake()
    {
        TemperatureButton.Button.onClick.AddListener(OnChangeTemperature);
        SpeedButton.Button.onClick.AddListener(OnChangeSpeed);
        PressureButton.Button.onClick.AddListener(OnChangePressure);

        LayoutButton.Button.onClick.AddListener(OnChangeDayLayout);
    }

    /// <summary>
    /// Settings are only removed if the user confirms in that popup.
    /// </summary>
    public void OnResetButtonClick()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<ResetQuestion_UIPopUp>();
    }

    /// <summary>
    /// The layout is written through SetUILayout and saved with SaveSettingsData, while the unit
    /// handlers below store through UserSettings properties.
    /// </summary>
    public void OnChangeDayLayout()
    {
        var allLayouts = ApplicationSettings.Settings.Layouts;
        UILayout currentValue = MonoSingleton<UserSettings>.Instance.SettingsData.UILayout;
        UILayout next = allLayouts.NextOf(currentValue);

        MonoSingleton<UserSettings>.Instance.SettingsData.SetUILayout(next);
        MonoSingleton<UserSettings>.Instance.SaveSettingsData();
        LayoutButton.Value.text = I2.Loc.ScriptLocalization.Get(next.LocalizationKey);

        // SelectDayPanel listens to OnUpdateUI, so the day buttons redraw with the new layout.
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
    }

    public void OnChangeTemperature()
    {
        // Enum values come in declaration order; None is dropped so the cycle never selects it.
        List<TemperatureUnit> allTemperatures = ((TemperatureUnit[])System.Enum.GetValues(typeof(TemperatureUnit))).ToList();
        allTemperatures.Remove(TemperatureUnit.None);

        TemperatureUnit currentValue = MonoSingleton<UserSettings>.Instance.Temperature;
        TemperatureUnit next = allTemperatures.NextOf(currentValue);

        MonoSingleton<UserSettings>.Instance.Temperature = next;
        TemperatureButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetTempteratureUnit(next);

        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
    }

    public void OnChangeSpeed()
    {
        List<SpeedUnit> allSpeeds = ((SpeedUnit[])System.Enum.GetValues(typeof(SpeedUnit))).ToList();
        // None is removed from the cycle the same way.
        allSpeeds.Remove(SpeedUnit.None);

        SpeedUnit currentValue = MonoSingleton<UserSettings>.Instance.Speed;
        SpeedUnit next = allSpeeds.NextOf(currentValue);

        MonoSingleton<UserSettings>.Instance.Speed = next;
        SpeedButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetSpeedUnits(next);

        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
    }

    public void OnChangePressure()
    {
        List<PressureUnit> allPressure = ((PressureUnit[])System.Enum.GetValues(typeof(PressureUnit))).ToList();
        allPressure.Remove(PressureUnit.None);

        PressureUnit currentValue = MonoSingleton<UserSettings>.Instance.Pressure;
        PressureUnit next = allPressure.NextOf(currentValue);

        MonoSingleton<UserSettings>.Instance.Pressure = next;
        PressureButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetPressureUnits(next);

        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
    }

    public void OnChangeUpdateTime() 
    { 
    }

    /// <summary>
    /// Labels are set from stored settings on each opening, since the handlers only update them on
    /// a press.
    /// </summary>
    public override void OnShowPopup()
    {
        base.OnShowPopup();

        LayoutButton.Value.text = I2.Loc.ScriptLocalization.Get(MonoSingleton<UserSettings>.Instance.SettingsData.UILayout.LocalizationKey);

        PressureButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetPressureUnits(MonoSingleton<UserSettings>.Instance.Pressure);

        SpeedButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetSpeedUnits(MonoSingleton<UserSettings>.Instance.Speed);

        TemperatureButton.Value.text = MonoSingleton<LocalizationWeather>.Instance.GetTempteratureUnit(MonoSingleton<UserSettings>.Instance.Temperature);
    }
}
