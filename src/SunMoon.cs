/*
 * Places the sun and moon movers for the current card's time of day and lets drag events move
 * them. The start of a drag stops each mover's coroutines and each drag offsets them. Both update
 * events reset their positions from the ratios in ApplicationSettings.
 */
using System.Linq;
using UnityEngine;

public class SunMoon : MonoBehaviour, IUIUpdatable
{
	public HeaventlyBodiesMover SunCurveMover;
	public HeaventlyBodiesMover MoonCurveMover;

    #region MonoBehaviour

    protected void Awake() 
    {
		
        MonoSingleton<GlobalEventSystem>.Instance.OnDrag += SunCurveMover.MovePositionByOffset;
        MonoSingleton<GlobalEventSystem>.Instance.OnDrag += MoonCurveMover.MovePositionByOffset;
        MonoSingleton<GlobalEventSystem>.Instance.OnStartDrag += SunCurveMover.StopCoroutines;
        MonoSingleton<GlobalEventSystem>.Instance.OnStartDrag += MoonCurveMover.StopCoroutines;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
    }

    #endregion

    public void UpdateUI()
    {
        WeatherCard currentCard = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;
        if (currentCard == null) 
        {
            return;
        }

        // First throws if SunRatio or MoonRatio has no entry for this DayTime, so both lists need
        // an entry for every DayTime that cards use.
        DayTimeRatio sunRatio = ApplicationSettings.Settings.SunRatio.First(c=> c.DayTime.Equals(currentCard.DayTime));
        DayTimeRatio moonRatio = ApplicationSettings.Settings.MoonRatio.First(c => c.DayTime.Equals(currentCard.DayTime));

        SunCurveMover.SetObjectPosition(sunRatio.RatioValue, sunRatio.DayTime);
        MoonCurveMover.SetObjectPosition(moonRatio.RatioValue, moonRatio.DayTime);
    }
}
