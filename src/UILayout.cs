/*
 * Asset that holds a theme's ordered day times, background and camera-filter gradients and curves,
 * and a localization key. The next and previous lookups walk DayTimes cyclically.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILayout : ScriptableObject 
{
	public List<DayTime> DayTimes;
	public int[] WeatherDayIndex;

	public Gradient BackgroundDay;
	public Gradient BackgroundNight;
	public AnimationCurve BackgroundLightPower;
	public AnimationCurve BackgroundColorPower;
	public Gradient CameraFilter;

	public string LocalizationKey;

	public DayTime GetNextDayTime(DayTime dayTime)
	{
		int timeIndex = DayTimes.IndexOf(dayTime);

		// With four entries, index 3 wraps to 0. A day time missing from the list gives IndexOf
		// -1, so the next one is the first entry.
		if (timeIndex + 1 > DayTimes.Count - 1)
		{
			timeIndex = 0;
		}
		else timeIndex++;

		return DayTimes[timeIndex];
	}

	public DayTime GetPreviousDayTime(DayTime dayTime)
	{
		int timeIndex = DayTimes.IndexOf(dayTime);

		// Index 0 wraps to the last entry, and a missing day time (-1) also gives the last entry.
		if (timeIndex - 1 < 0)
		{
			timeIndex = DayTimes.Count - 1;
		}
		else timeIndex--;

		return DayTimes[timeIndex];
	}
}
