/*
 * Shows how long ago the current weather data was updated, as coarse text such as "less minute",
 * "5 min" or "2 hr". Start clears the label and schedules UpdateText every 60 seconds after a
 * 2-second delay, and UpdateUI sets the same text on demand. Both read WeatherManager's current
 * data through GetLastUpdateDate.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LastUpdateTime_UIPanel : BaseUpdatableUI {
    public Text LastUpdateDate;

    public void Start() {
        LastUpdateDate.text = string.Empty;

        // InvokeRepeating finds the method by its string name, so renaming UpdateText silently
        // stops the periodic refresh.
        InvokeRepeating("UpdateText", 2f, 60f);
    }

    public override IEnumerator UpdateUI() {
        LastUpdateDate.text = GetLastUpdateDate();
        yield return null;
    }

    public void UpdateText() {
        LastUpdateDate.text = GetLastUpdateDate();
    }

    /// <summary>
    /// Возвращает строку, в которой указывается, насколько давно обновлялись данные
    /// </summary>
    /// <returns></returns>
    [ContextMenu("sdfsdf")]
    public string GetLastUpdateDate() {
        string returningData = string.Empty;

        var data = WeatherManager.Instance.CurrentWeatherData;
        // With no data, the error is logged and an empty string is returned, which leaves the
        // label blank.
        if (data == null) {
            LogCollector.LogError("CurrentWeatherData is null, LastUpdateTime_Panel");
            return returningData;
        }

        DateTime lastUpdateTime =
            data.UpdateTime;
        // The age is measured against the local clock. An UpdateTime in the future gives a
        // negative value, which falls into the first branch.
        double timeInSeconds = (DateTime.Now - lastUpdateTime).TotalSeconds;

        if (timeInSeconds < 60) {
            returningData = "less minute";
        }
        else if ((timeInSeconds / 60) < 60) {
            returningData = Mathf.RoundToInt((float)(timeInSeconds / 60)) + " min";
        }
        else {
            // Hours are rounded too: 7000 s gives 1.94, which shows "2 hr".
            returningData = Mathf.RoundToInt((float)(timeInSeconds / 3600)) + " hr";
        }

        return returningData;
    }
}
