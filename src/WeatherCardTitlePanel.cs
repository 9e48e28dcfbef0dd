/*
 * Titles the weather card view with a localized day word, date, month and time of day. At Start it
 * shows today's date. Each weather-card or UI update then rebuilds the title from the current
 * card, and a null card leaves the previous text in place.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class WeatherCardTitlePanel : MonoBehaviour, IUIUpdatable
{
    public Text DayDiscription;

    #region Mon
    public void Start()
    {
        string day = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("today_day");
        string month = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("mon_" + DateTime.Now.Date.ToString("MMMM", CultureInfo.InvariantCulture).ToLower());
        // The day is always two digits, such as "05".
        string numday = DateTime.Now.ToString("dd");

        DayDiscription.text = string.Format("{0} {1} {2}", day, numday, month);
        // These subscriptions are made in Start, not Awake, so update events raised before this
        // object starts are not received.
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
        DayDiscription.text = GetStringDayDescription(currentCard);
    }

    public string GetStringDayDescription(WeatherCard card)
    {
        string strDay = string.Empty;
        // Any date but today and tomorrow leaves strDay empty, and the string starts with a space.
        DateTime todaysDate = DateTime.Now.Date;
        // Only dates are compared, so the time on the card does not matter.
        if (todaysDate == card.Date.Date)
        {
            strDay = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("today_day");
        }

        if(todaysDate.AddDays(1)==card.Date.Date)
        {
            strDay = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("tomorrow_day");
        }
        // The localization keys are built from the enum name and the English month, such as
        // "time_night" and "mon_january".
        string currDayPart = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("time_" + card.DayTime.ToString().ToLower());
        string month = MonoSingleton<LocalizationWeather>.Instance.GetTextByString("mon_" + card.Date.ToString("MMMM", CultureInfo.InvariantCulture).ToLower());
        string numday = card.Date.ToString("dd"); 

        // The order is fixed. Tomorrow's night card on the 7th reads as the tomorrow text, "07",
        // the month and then the night text after a comma.
        return string.Format("{0} {1} {2}, {3}", strDay, numday, month, currDayPart);

    }

    public void LockPanel()
    {
        // A later update with a current card overwrites this locked text.
        DayDiscription.text= MonoSingleton<LocalizationWeather>.Instance.GetTextByString("onlyInPro");
    }

}
