/*
 * Fills four part-of-day buttons (night, morning, day, evening) with weather cards for
 * WeatherManager's selected day, then moves a marker image to the slot of the current card. A card
 * missing from the selected day is taken from the next entry in the day list, if there is one. A
 * card still missing is passed to its button as null. The coroutine waits for the end of a frame
 * between the second and third button updates. LockButtons locks each button in the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SelectDayTime_UIPanel : BaseUpdatableUI {
    public List<SelectDayTime_Button> selectQuarterButtons;
    public MovingImage_Image SelectDayTime_Image;

    public override IEnumerator UpdateUI() {
        // Requires CurrentWeatherData and CurrentWeatherDay to be set, since both are dereferenced
        // directly.
        List<WeatherDay> weatherDaysList = WeatherManager.Instance.CurrentWeatherData.WeatherDaysList;
        var weatherDay = WeatherManager.Instance.CurrentWeatherDay;
        // IndexOf returns -1 when the day is not in the list. The "next day" lookups then use
        // index 0, the first day.
        var weatherDayIndex = weatherDaysList.IndexOf(weatherDay);
        var nightCard = weatherDay.GetWeatherCard(DayTime.Night);
        // A part of the day missing from the current day is taken from the next day, if there is
        // one.
        var morningCard = weatherDay.GetWeatherCard(DayTime.Morning)
                          ?? weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Morning);
        var dayCard = weatherDay.GetWeatherCard(DayTime.Day)
                      ?? weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Day);
        var eveningCard = weatherDay.GetWeatherCard(DayTime.Evening)
                          ?? weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Evening);

        // Each temperature defaults to 0 when its card is missing.
        var nightTemperature = nightCard == null ? 0 : nightCard.GetTemperature();
        var morningTemperature = morningCard == null ? 0 : morningCard.GetTemperature();
        var dayTemperature = dayCard == null ? 0 : dayCard.GetTemperature();
        var eveningTemperature = eveningCard == null ? 0 : eveningCard.GetTemperature();

        // Night has no fallback above, so it is looked up in the next day here. The other three
        // blocks run only if the next day also lacked that card; a card still missing stays null.
        if (nightCard == null) {
            nightCard = weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Night);
            nightTemperature = nightCard == null ? 0 : nightCard.GetTemperature();
        }

        if (morningCard == null) {
            morningCard = weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Morning);
            morningTemperature = morningCard == null ? 0 : morningCard.GetTemperature();
        }

        if (dayCard == null) {
            dayCard = weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Day);
            dayTemperature = dayCard == null ? 0 : dayCard.GetTemperature();
        }

        if (eveningCard == null) {
            eveningCard = weatherDaysList.ElementAtOrDefault(weatherDayIndex + 1)?.GetWeatherCard(DayTime.Evening);
            eveningTemperature = eveningCard == null ? 0 : eveningCard.GetTemperature();
        }


        // The list must hold at least four buttons, ordered night, morning, day, evening.
        selectQuarterButtons[0].UpdateButton(nightCard);
        selectQuarterButtons[1].UpdateButton(morningCard);
        yield return new UnityEngine.WaitForEndOfFrame();
        selectQuarterButtons[2].UpdateButton(dayCard);
        selectQuarterButtons[3].UpdateButton(eveningCard);


        // Marker slots are 1-based: Night maps to 1 and Evening to 4. Any other DayTime value
        // keeps slot 1.
        int newIndexPosition = 1;
        // Requires CurrentWeatherCard to be set.
        switch (WeatherManager.Instance.CurrentWeatherCard.DayTime) {
            case DayTime.Night:
                newIndexPosition = 1;
                break;
            case DayTime.Morning:
                newIndexPosition = 2;
                break;
            case DayTime.Day:
                newIndexPosition = 3;
                break;
            case DayTime.Evening:
                newIndexPosition = 4;
                break;
        }

        SelectDayTime_Image.UpdatePosition(newIndexPosition);
    }

    public void LockButtons() {
        foreach (var selectQuarterButton in selectQuarterButtons) {
            selectQuarterButton.LockButton();
        }
    }
}
