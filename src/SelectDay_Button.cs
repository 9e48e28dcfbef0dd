/*
 * One day button that shows the localized weekday, the day's icon and its day and night
 * temperatures. Pressing it makes that day current and raises the general UI update. Without Pro,
 * index 3 instead locks the button and opens the buy-Pro popup.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class SelectDay_Button : MonoBehaviour
{
    public Image WeatherTypeImage;
    public Text DayOfWeekText;
    public Text TemperatureForecastText;
    public MovingImage_Image SelectDayTime_Image;

    public void Awake()
    {
        WeatherTypeImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetEmptyIcon();
        DayOfWeekText.text = string.Empty;
        TemperatureForecastText.text = string.Empty;
    }

    /// <summary>
    /// The English day name is used as a localization key, such as "Date/Monday".
    /// </summary>
    public void UpdateButton(WeatherDay weatherDay)
    {
        var dayname="Date/"+weatherDay.DayDate.ToString("dddd", CultureInfo.InvariantCulture);

        DayOfWeekText.text = I2.Loc.ScriptLocalization.Get(dayname);

        SetWeatherImage(weatherDay);
        SetTemperatureForecastText(weatherDay);
    }

    public void SetWeatherImage(WeatherDay weatherDay)
    {
        WeatherTypeImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetDayIcon(weatherDay);
    }

    public void SetTemperatureForecastText(WeatherDay weatherDay) 
    {


        var locManager = MonoSingleton<LocalizationWeather>.Instance;
        var dayCard = weatherDay.GetWeatherCard(DayTime.Day);
        var nightCard = weatherDay.GetWeatherCard(DayTime.Night);

        // Both sides start as the localized N/A text, so a missing card still shows that text
        // followed by the degree sign.
        var dayText = locManager.GetTextByString("NA");
        var nightText = locManager.GetTextByString("NA");

        var degreeSign = "°";

        if (dayCard != null)
        {
            dayText = dayCard.GetTemperature() > 0 ? "+"+dayCard.GetTemperature() : dayCard.GetTemperature().ToString();
        }

        if (nightCard != null)
        {
            nightText = nightCard.GetTemperature() > 0 ? "+" + nightCard.GetTemperature() : nightCard.GetTemperature().ToString();
        }

        // A day of 12 and a night of -2 give "+12° / -2°", and a zero gets no plus sign.
        TemperatureForecastText.text = string.Format("{0}{2} / {1}{2}", dayText, nightText,degreeSign);
    }

    public void OnButtonPress(int dayIndex)
    {
        // Only index 3 is gated, and a locked press skips both the day selection and the UI
        // update.
        if (!MonoSingleton<LicenseManager>.Instance.IsPro && dayIndex == 3)
        {
            LockButton();
            MonoSingleton<UIManager>.Instance.ActivatePopUp<UIPopUp_BuyPro>();
            return;
        }
        MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherDay(dayIndex);
        // This raises the general OnUpdateUI event, which LastUpdateTimePanel also subscribes to,
        // unlike the weather-card event.
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
    }

    public void LockButton()
    {
        DayOfWeekText.text= MonoSingleton<LocalizationWeather>.Instance.GetTextByString("buy");
        WeatherTypeImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetKeyIcon();
        TemperatureForecastText.text=MonoSingleton<LocalizationWeather>.Instance.GetTextByString("pro");
    }


}
