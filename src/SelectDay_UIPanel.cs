/*
 * Fills the day-selection buttons with successive days from the weather list and moves a marker to
 * the selected day's slot. Without a Pro license, the fourth button is locked instead of filled.
 * Each filled button is followed by a wait for the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectDay_UIPanel : BaseUpdatableUI {
    public List<SelectDay_Button> selectDayButtonList;
    public MovingImage_Image SelectDayTime_Image;

    public override IEnumerator UpdateUI() {
        List<WeatherDay> weatherDaysList = WeatherManager.Instance.CurrentWeatherData.WeatherDaysList;

        // Button i shows day i, so the day list needs an entry for every button index that gets
        // filled.
        for (var i = 0; i < selectDayButtonList.Count; i++) {
            var dayButton = selectDayButtonList[i];
            if (!LicenseManager.Instance.IsPro && i == 3) {
                dayButton.LockButton();
                continue;
            }

            dayButton.UpdateButton(weatherDaysList[i]);
            yield return new WaitForEndOfFrame();
        }

        // Day index 0–3 maps to marker slot 1–4. Any other index, including -1 when the day is not
        // found, keeps slot 1.
        int newIndexPosition = 1;
        switch (WeatherManager.Instance.CurrentWeatherData.WeatherDaysList
            .IndexOf(WeatherManager.Instance.CurrentWeatherDay)) {
            case 0:
                newIndexPosition = 1;
                break;
            case 1:
                newIndexPosition = 2;
                break;
            case 2:
                newIndexPosition = 3;
                break;
            case 3:
                newIndexPosition = 4;
                break;
        }

        SelectDayTime_Image.UpdatePosition(newIndexPosition);
    }
}
