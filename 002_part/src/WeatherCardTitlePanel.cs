using System;
using UnityEngine;
using UnityEngine.UI;

public class WeatherCardTitlePanel : MonoBehaviour, IUIUpdatable
{
    public Text DayDiscription;

    #region Mon
    /// <summary>
    /// The title starts as today's date until the first UI update replaces it with the selected
    /// card's date.
    /// </summary>
    public void Start()
    {
        string day = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("today_day");
        string month = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("mon_" + DateTime.Now.Date.ToString("MMMM").ToLower());
        string numday = DateTime.Now.ToString("dd");

        DayDiscription.text = string.Format("{0} {1} {2}", day, numday, month);
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard += UpdateUI;
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
    }
    #endregion

    public void UpdateUI()
    {
        WeatherCard currentCad = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;
        if (currentCad == null) 
        {
            return;
        }
        string descrOfCurrDay = GetStringDayDescription(currentCad);
        DayDiscription.text = descrOfCurrDay;
    }

    public string GetStringDayDescription(WeatherCard card)
    {
        string dayDescription = string.Empty;
        string strDay = string.Empty;
        // This compares day-of-year only, so across a year end tomorrow is not recognised. Any
        // other date leaves strDay empty and the string starts with a space.
        int todaysDate = DateTime.Now.DayOfYear;
        if (todaysDate == card.Date.DayOfYear)
        {
            strDay = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("today_day");
        }

        if(todaysDate+1==card.Date.DayOfYear)
        {
            strDay = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("tomorrow_day");
        }
        // The localization keys are built from the enum name and the culture-formatted month, such
        // as "time_night" and "mon_january".
        string currDayPart = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("time_" + card.DayTime.ToString().ToLower());
        string month = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("mon_" + card.Date.ToString("MMMM").ToLower());
        string numday = card.Date.ToString("dd"); 

       dayDescription =  string.Format("{0} {1} {2}, {3}", strDay, numday, month, currDayPart);
        return dayDescription;

    }

    public void LockPanel()
    {
        DayDiscription.text= MonoSingleton<LocalizationWeather>.Instance.GetTextByString("onlyInPro");
    }

}
