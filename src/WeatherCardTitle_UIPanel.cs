/*
 * Shows a title line for the weather: a today/tomorrow word, the day of the month, the localized
 * month and, for a card, its localized part of the day. Start shows today's date before any card
 * is shown. UpdateUI replaces it with the current card's text and leaves it unchanged when there
 * is no card. LockPanel replaces the text with a localized Pro-only message.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Globalization;
public class WeatherCardTitle_UIPanel : BaseUpdatableUI {
    public Text DayDiscription;

    public void Start() {
       var today = LocalizationWeather.Instance.GetTextByString("today_day");
        // The month name is taken in the invariant culture and lowercased to build a localization
        // key such as "mon_march".
        var mon = LocalizationWeather.Instance.GetTextByString("mon_" + DateTime.Now.Date.ToString("MMMM", CultureInfo.InvariantCulture).ToLower());
        var day = DateTime.Now.ToString("dd");
        DayDiscription.text = $"{today} {day} {mon}";
    }

    public override IEnumerator UpdateUI() {
        var weathercard = WeatherManager.Instance.CurrentWeatherCard;
        if (weathercard == null) {
            yield break;
        }

        DayDiscription.text = GetStringDayDescription(weathercard);
    }

    public string GetStringDayDescription(WeatherCard card) {
        string day = string.Empty;
        int todayDayOfYear = DateTime.Now.DayOfYear;
        // Only the day of the year is compared. Dates other than today and tomorrow leave the word
        // empty.
        if (todayDayOfYear == card.Date.DayOfYear) {
            day = LocalizationWeather.Instance.GetTextByString("today_day");
        }

        // AddDays(1) handles month and year ends, so on 31 December the next day's day-of-year is
        // 1.
        if (DateTime.Now.Date.AddDays(1).DayOfYear == card.Date.DayOfYear) {
            day = LocalizationWeather.Instance.GetTextByString("tomorrow_day");
        }

        var TimeOfDay = LocalizationWeather.Instance.GetTextByString("time_" + card.DayTime.ToString().ToLower());
        var mon = LocalizationWeather.Instance.GetTextByString("mon_" + card.Date.ToString("MMMM", CultureInfo.InvariantCulture).ToLower());
        var cardday = card.Date.ToString("dd");

        // Example: a card dated the 5th of March in the morning gives the "tomorrow_day" text,
        // then "05", then the "mon_march" text, a comma and the "time_morning" text.
        return string.Format("{0} {1} {2}, {3}", day, cardday, mon, TimeOfDay);
    }

    public void LockPanel() {
        DayDiscription.text = LocalizationWeather.Instance.GetTextByString("onlyInPro");
    }
}
