/*
 * Fills four buttons with weather cards chosen by the user's UI layout and moves the selection
 * image to the current card's slot. It rebuilds on both the weather-card event and the general UI
 * update event, and each time it reads the day list, current day and current card from
 * WeatherManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectDayTimePanel : MonoBehaviour, IUIUpdatable
{
    public List<SelectDayTime_Button> selectQuarterButtons;
    public MovingImage_Image SelectDayTime_Image;

    #region MonoBehavior

    protected void Awake()
    {
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI+=UpdateUI;
    }

   #endregion

    public void UpdateUI()
    {
        var layout=MonoSingleton<UserSettings>.Instance.SettingsData.UILayout;
        ApplyLayout(layout);
    }   
    
    public void ApplyLayout(UILayout layout)    
    { 
        List<WeatherDay> allDays = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.WeatherDaysList;
        WeatherDay currentWeatherDay = MonoSingleton<WeatherManager>.Instance.CurrentWeatherDay;
        // Each layout slot is an offset from this index. With the current day at 2 and
        // WeatherDayIndex[3] set to 1, the fourth card comes from allDays[3], so every sum must
        // lie inside allDays.
        int dayIndex = allDays.IndexOf(currentWeatherDay);

        var card1=allDays[dayIndex+layout.WeatherDayIndex[0]].GetWeatherCard(layout.DayTimes[0]);
        var card2=allDays[dayIndex+layout.WeatherDayIndex[1]].GetWeatherCard(layout.DayTimes[1]);
        var card3=allDays[dayIndex+layout.WeatherDayIndex[2]].GetWeatherCard(layout.DayTimes[2]);
        var card4=allDays[dayIndex+layout.WeatherDayIndex[3]].GetWeatherCard(layout.DayTimes[3]);
        if(card4==null)
        {
            card4=allDays[dayIndex].GetWeatherCard(layout.DayTimes[3]);
        }

        WeatherCard currentCard = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;

        // This is -1 when the current card's time of day is not in the layout's DayTimes.
        var dayTimeIndex = layout.DayTimes.IndexOf(currentCard.DayTime);


        selectQuarterButtons[0].UpdateButton(card1);
        selectQuarterButtons[1].UpdateButton(card2);
        selectQuarterButtons[2].UpdateButton(card3);
        selectQuarterButtons[3].UpdateButton(card4);

        SelectDayTime_Image.UpdatePosition(dayTimeIndex);


    }
}
