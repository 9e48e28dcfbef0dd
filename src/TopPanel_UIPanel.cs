/*
 * Shows wind, pressure, sunrise/sunset and humidity for WeatherManager's current weather card,
 * each on its own label. Start blanks the labels. UpdateUI reads the card once and passes it to
 * the four setters, and each setter shows "-" when its source is null. Units come from
 * UserSettings, and their display text comes from LocalizationWeather.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TopPanel_UIPanel : BaseUpdatableUI {
    public Text WindText;
    public Text PressureText;
    public Text SunsetSunriseText;
    public Text HumidityText;

    public void Start() {
        WindText.text = string.Empty;
        PressureText.text = string.Empty;
        SunsetSunriseText.text = string.Empty;
        HumidityText.text = string.Empty;
    }

    public override IEnumerator UpdateUI() {
        var weatherCard = WeatherManager.Instance.CurrentWeatherCard;
        UpdateWindText(weatherCard);
        UpdatePressureText(weatherCard);
        UpdateSunsetSunriseText(weatherCard);
        UpdateHumidityText(weatherCard);
        yield return null;
    }

    public void UpdateWindText(WeatherCard weatherCard) {
        // Wind direction goes on the first line, and speed with its localized unit on the second.
        WindText.text = weatherCard == null
            ? "-"
            : weatherCard.WindDirection + "\n" + weatherCard.GetWind() + " " + LocalizationWeather.Instance.GetSpeedUnits(UserSettings.Instance.GetSpeedUnits());
    }

    public void UpdatePressureText(WeatherCard weatherCard) {
        // The pressure value goes on the first line and its localized unit on the second.
        PressureText.text = weatherCard == null ? "-" :
            weatherCard.GetPressure() + "\n" + LocalizationWeather.Instance.GetPressureUnits(UserSettings.Instance.GetPressureUnits());
    }

    public void UpdateSunsetSunriseText(WeatherCard weatherCard) {
        // This setter ignores the card passed in and reads the current day instead, so "-" depends
        // on CurrentWeatherDay, not on the card.
        SunsetSunriseText.text = WeatherManager.Instance.CurrentWeatherDay == null ? "-" :
            WeatherManager.Instance.CurrentWeatherDay.SunriseTime + "\n" + WeatherManager.Instance.CurrentWeatherDay.SunsetTime;
    }

    public void UpdateHumidityText(WeatherCard weatherCard) {
        HumidityText.text = weatherCard == null ? "-" : weatherCard.Humidity + "%";
    }

    /// <summary>
    /// Opens the main menu pop-up through UIManager.
    /// </summary>
    public void OnPressMainMenuButton() {
        UIManager.Instance.ActivatePopUp<MainMenu_UIPopUp>();
    }
}
