/*
 * One time-of-day button. It holds a weather card and shows its icon and signed temperature. On
 * press it makes that card current and raises the weather-card event that the panels listen to.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectDayTime_Button : MonoBehaviour
{
    public Image WeatherImage;
    public Text TemperatureText;
    public Button Button;
    public MovingImage_Image SelectDayTime_Image;
	
    public WeatherCard WeatherCard;

    public void Awake()
    {
        WeatherImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetEmptyIcon();
        TemperatureText.text = string.Empty;
    }

    public void UpdateButton(WeatherCard weatherCard)
    {
        this.WeatherCard = weatherCard;
        SetTemperatureForecastText();
        SetWeatherImage();
    }

    public void SetWeatherImage()
    {
        WeatherImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetWeatherDayTimeIcon(WeatherCard);
    }

    public void SetTemperatureForecastText() 
    {
        // A missing card shows the localized "NA" text, as the icon lookup shows its N/A icon.
        if (WeatherCard == null)
        {
            TemperatureText.text = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("NA");
            return;
        }
        var temp = WeatherCard.GetTemperature();
        // Only positive values get a plus sign: 5 reads "+5°", 0 reads "0°" and -3 reads "-3°".
        var sign = temp > 0 ? "+" : string.Empty;
        TemperatureText.text = string.Format("{0}{1}°",sign, temp);
    }
  

    public void OnPressButton()
    {
        MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(WeatherCard);
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard_Call();
    }

    /// <summary>
    /// Shows the key icon and N/A text but keeps WeatherCard, so OnPressButton still uses the
    /// stored card.
    /// </summary>
    public void LockButton()
    {
        WeatherImage.sprite = MonoSingleton<WeatherIconManager>.Instance.GetKeyIcon();
        TemperatureText.text= MonoSingleton<LocalizationWeather>.Instance.GetTextByString("NA");
    }

}
