/*
 * Shows wind, pressure, sunrise and sunset, and humidity for the current weather card, and
 * refreshes on both update events. Each line falls back to a placeholder when its data is missing.
 * Units come from the user's settings through the localization singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPanelPanel : MonoBehaviour, IUIUpdatable
{
    public Text WindText;
    public Text PressureText;
    public Text SunsetSunriseText;
    public Text HumidityText;

    public void Awake()
    {
        WindText.text = string.Empty;
        PressureText.text = string.Empty;
        SunsetSunriseText.text = string.Empty;
        HumidityText.text = string.Empty;

        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
    }

    /// <summary>
    /// Passes the same card to all four updaters, and each one handles a null card itself.
    /// </summary>
    public void UpdateUI()
    {
        WeatherCard currentCard = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;
        UpdateWindText(currentCard);
        UpdatePressureText(currentCard);
        UpdateSunsetSunriseText(currentCard);
        UpdateHumidityText(currentCard);
    }

    public void UpdateWindText(WeatherCard weatherCard)
    {
        // Reads as direction, a line break, then value and speed unit. A null card shows "-".
        WindText.text = weatherCard == null ? "-" : weatherCard.WindDirection + "\n" + weatherCard.GetWind() + " " + MonoSingleton<LocalizationWeather>.Instance.GetSpeedUnits(MonoSingleton<UserSettings>.Instance.SettingsData.SpeedUnit);
    }

    public void UpdatePressureText(WeatherCard weatherCard)
    {
        PressureText.text = weatherCard == null ? MonoSingleton<LocalizationWeather>.Instance.GetNA() : weatherCard.GetPressure() + "\n" + MonoSingleton<LocalizationWeather>.Instance.GetPressureUnits(MonoSingleton<UserSettings>.Instance.Pressure);
    }

    public void UpdateSunsetSunriseText(WeatherCard weatherCard)
    {
        // Ignores the card argument and reads sunrise and sunset from the current day, so it shows
        // "-" only when no day is current.
        SunsetSunriseText.text = MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay == null ? "-" : MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay.SunriseTime + "\n" + MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay.SunsetTime;
    }

    public void UpdateHumidityText(WeatherCard weatherCard)
    {
        HumidityText.text = weatherCard == null ? "--" : weatherCard.Humidity + "%";
    }

    public void OnPressMainMenuButton()
    {
        MonoSingleton<UIManager>.Instance.ActivatePopUp<MainMenu_UIPopUp>();
    }
}
