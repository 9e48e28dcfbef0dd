using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shows your location name, implements Button press to show the city search screen
/// </summary>
public class LocationName_Button : MonoBehaviour, IUIUpdatable
{
	public Text LocationNameText;

	public void Start()
	{
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
		// Placeholder text shown until the first OnUpdateUI event.
		LocationNameText.text = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("input_select_location");
	}

	public void OnPressButton()
	{
		MonoSingleton<UIManager>.Instance.ActivatePopUp<FindLocation_UIPopUp>();
	}

	public void UpdateUI()
	{
		LocationNameText.text = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.LocationData.Name;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}
}
