/*
 * Shows the current weather card's localized description in a ticker and plays its Show animation.
 * Awake registers a refresh on both the weather-card and the UI update events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InformationTicker : MonoBehaviour, IUIUpdatable
{
	public Animator TextAnimator;
	public Text DescriptionText;

	public void Awake()
	{
		DescriptionText.text = string.Empty;
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
	}

	public void UpdateUI()
	{
		try
		{
			var tickerText = MonoSingleton<LocalizationWeather>.Instance.GetTextByString(MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.Description);
			DescriptionText.text = tickerText;
			StartAnimation();
		}
		catch (Exception e)
		{
			DescriptionText.text = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("server_not_responding");
			StartAnimation();
			LogCollector.LogException(e);
		}
	}

	/// <summary>
	/// Plays a small string info
	/// </summary>
	public void PlayString(string info)
	{
		DescriptionText.text = info;
		StartAnimation();
	}

	public void StartAnimation()
	{
		TextAnimator.SetTrigger("Show");
	}
}
