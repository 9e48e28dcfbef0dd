/*
 * Redraws the forecast day buttons and moves the day highlight every time OnUpdateUI fires,
 * reading the days from WeatherManager's current data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectDayPanel : MonoBehaviour, IUIUpdatable
{
	public List<SelectDay_Button> selectDayButtonList;

	public MovingImage_Image SelectDayTime_Image;

	protected void Awake()
	{
		MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
	}

	[ContextMenu("UpdateUI")]
	public void UpdateUI()
	{
		var weatherDays = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.WeatherDaysList;

		for (int i = 0; i < selectDayButtonList.Count; i++)
		{
			var isPro = MonoSingleton<LicenseManager>.Instance.IsPro;

			// The fourth button is locked without Pro; every other button reads weatherDays at its
			// own index, so the list needs an entry for each.
			if (!isPro && i == 3)
			{
				selectDayButtonList[i].LockButton();
			}
			else
			{
				selectDayButtonList[i].UpdateButton(weatherDays[i]);
			}
		}

		var index = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.WeatherDaysList.IndexOf(MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay);

		index = Mathf.Clamp(index, 0, 3);

		SelectDayTime_Image.UpdatePosition(index);
	}
}
