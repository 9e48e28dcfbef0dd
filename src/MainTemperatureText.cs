/*
 * Displays the current weather card's temperature with the unit symbol from user settings, and
 * toggles between Celsius and Fahrenheit when clicked. It refreshes on the weather-card and UI
 * update events. A click therefore only changes the setting and raises the UI update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// This class shows the current temperature on the screen
/// </summary>
public class MainTemperatureText : MonoBehaviour, IUIUpdatable, IPointerClickHandler
{
	public Text TemperatureText;

	protected void Awake()
	{
		TemperatureText.text = string.Empty;
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
	}

	public void UpdateUI()
	{
		var weatherCard = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;

		if (weatherCard == null)
		{
			TemperatureText.text = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("NA");
			return;
		}

		var temperature = weatherCard.GetTemperature();
		// Only values above zero get a plus: 5 becomes "+5", 0 stays "0" and -3 keeps its own
		// minus; the symbol is appended in every case.
		var temperatureString = (temperature > 0 ? "+" + temperature : temperature.ToString())
			+ MonoSingleton<UserSettings>.Instance.SettingsData.GetTemperatureSymbol();

		TemperatureText.text = temperatureString;
	}

	/// <summary>
	/// Switches between celsius and fahrenheit when pressed
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		var currentTemp = MonoSingleton<UserSettings>.Instance.Temperature;
		// Any unit other than Celsius switches to Celsius.
		var newTemp = TemperatureUnit.Celsius.Equals(currentTemp) ? TemperatureUnit.Fahrenheit : TemperatureUnit.Celsius;
		MonoSingleton<UserSettings>.Instance.Temperature = newTemp;
		// This component also listens to the shared UI update, so its own UpdateUI redraws the
		// text in the new unit.
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
	}
}
