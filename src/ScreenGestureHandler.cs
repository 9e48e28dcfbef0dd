/*
 * Turns touches on the screen into weather-card navigation. A tap that is not part of a drag
 * toggles the top and bottom panels. A horizontal drag is summed as a fraction of screen width and
 * broadcast while moving. On release, more than 0.12 of the width steps to the neighbouring day
 * time or, past either end, the neighbouring forecast day; anything shorter snaps back to the
 * current card.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class ScreenGestureHandler : MonoBehaviour, IBeginDragHandler,IDragHandler, IEndDragHandler, IPointerClickHandler
{
	public BaseDraggablePanel TopUIPanel;
	public BaseDraggablePanel DownUIPanel;

	public Image LeftGradient;
	public Image RightGradient;

	/// <summary>
	/// Signed sum of horizontal drag as a fraction of screen width, reset at each drag start.
	/// </summary>
	public float TotalDragLenght;

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData.dragging)
			return;
		
		// UI panels
		TopUIPanel.SwitchPanel();
		DownUIPanel.SwitchPanel();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		TotalDragLenght = 0;
		MonoSingleton<GlobalEventSystem>.Instance.OnStartSwipe_Call();
	}

	public void OnDrag(PointerEventData eventData)
	{
		// A 54 pixel move on a 1080 pixel wide screen gives 0.05; the negated value is broadcast.
		float dragLenght = eventData.delta.x / Screen.width;

		TotalDragLenght += dragLenght;

		MonoSingleton<GlobalEventSystem>.Instance.CallOnDrag(-dragLenght);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// On a 1080 pixel wide screen the drag must exceed about 130 pixels.
		if (Mathf.Abs(TotalDragLenght) > 0.12f)
		{
			// Change DayTime
			ChangeDayTime(TotalDragLenght);
		}

		// Or Reset state to Current DayTime
		else
		{
			MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.DayTime);
			MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
		}


		ResetBorderImagesAlpha();

		MonoSingleton<GlobalEventSystem>.Instance.OnEndDrag_Call();
	}

	public void ChangeDayTime(float dragLenght)
	{
		// A leftward drag (negative) gives +1, the next day time; a rightward drag goes back one.
		float direction = -Mathf.Sign(dragLenght);

		// Change DayTime
		var oldDayTime = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.DayTime;
		List<DayTime> daytimes = MonoSingleton<UserSettings>.Instance.SettingsData.UILayout.DayTimes;
		var currentDayTimeIndex = MonoSingleton<UserSettings>.Instance.SettingsData.UILayout.DayTimes.IndexOf(oldDayTime);

		var nextDayTimeIndex = currentDayTimeIndex + (int)direction;

		bool isNextDayTimeValid = nextDayTimeIndex <= daytimes.Count - 1 && nextDayTimeIndex >= 0;

		if (isNextDayTimeValid)
		{
			MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(daytimes[nextDayTimeIndex]);
			MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard_Call();
		}
		// Or Change Weather Day and Daytime
		else
		{
			// Change Weather Day
			var currentWeatherDayIndex = MonoSingleton<WeatherManager>.Instance.CurrentWeatherDayIndex();
			var nextWeatherDayIndex = currentWeatherDayIndex + (int)direction;

			// Pro licences can reach four forecast days, others three; stepping past them resets
			// the current card instead.
			var countWeatherDays = MonoSingleton<LicenseManager>.Instance.LicenseType.Equals(LicenseType.Pro) ? 4 : 3;
			bool isNextWeatherDayValid = nextWeatherDayIndex <= countWeatherDays - 1 && nextWeatherDayIndex >= 0;

			if (isNextWeatherDayValid)
			{
				MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherDay(nextWeatherDayIndex);

				// Get First or Last DayTime
				DayTime nextDayTime = (nextDayTimeIndex < 0) ? daytimes[daytimes.Count - 1] : daytimes[0];
				MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(nextDayTime);

				MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
			}
			// Or reset
			else
			{
				MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.DayTime);
				MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard_Call();
			}
		}
	}

	/// <summary>
	/// With a negative length at Night the left gradient fades in, with a positive one at Evening
	/// the right one, using the length's size as alpha.
	/// </summary>
	public void ChangeBordersImagesAlpha(float dragLenght)
	{
		var daytime = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard.DayTime;

		if ((daytime == DayTime.Night) && (dragLenght < 0))
		{
			Color dayColor = LeftGradient.color;
			dayColor.a = Mathf.Abs(dragLenght);
			LeftGradient.color = dayColor;
		}

		if ((daytime == DayTime.Evening) && (dragLenght > 0))
		{
			Color dayColor = RightGradient.color;
			dayColor.a = dragLenght;
			RightGradient.color = dayColor;
		}
	}

	public void ResetBorderImagesAlpha()
	{
		var dayColor = RightGradient.color;
		var nightColor = LeftGradient.color;

		dayColor.a = 0f;
		nightColor.a = 0f;

		LeftGradient.color = nightColor;
		RightGradient.color = dayColor;
	}
}
