/*
 * Shows how long ago the current weather data was updated, as text such as "less minute", "12 min"
 * or "3 hr". The label is refreshed by a timer, by the global UI update event and when the
 * application pauses, and each refresh recomputes the age from WeatherManager's current data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LastUpdateTimePanel : MonoBehaviour, IUIUpdatable
{
    public Text LastUpdateDate;

    public void Awake()
    {
        LastUpdateDate.text = string.Empty;
        // The first refresh comes after 2 seconds and then one follows every 60 seconds, so a
        // minute count can trail the real age by up to a minute.
        InvokeRepeating("UpdateText", 2f, 60f);
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI += UpdateUI;
    }

    protected void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            UpdateText();
        }
    }

    public void UpdateUI()
    {
        LastUpdateDate.text = GetLastUpdateDate();
    }

    public void UpdateText()
    {
        LastUpdateDate.text = GetLastUpdateDate();
    }

    [ContextMenu("sdfsdf")]
    public string GetLastUpdateDate()
    {
        var elapsedSymbol = string.Empty;


        var weatherData = MonoSingleton<WeatherManager>.Instance.CurrentWeatherData;
        if(weatherData==null)
        {
            LogCollector.LogError("CurrentWeatherData is null, LastUpdateTime_Panel");
            return elapsedSymbol;
        }
        DateTime updateTime = weatherData.UpdateTime; //last updated time 
        // For example, 5400 s is 90 minutes and reads "2 hr" after rounding.
        double seconds = (DateTime.Now - updateTime).TotalSeconds;

        if (seconds < 60)
        {
            elapsedSymbol = "less minute";
        }
        else if ( (seconds/60)< 60)
        {
            // Rounding can give "60 min" here: 3590 s is 59.8 minutes.
            elapsedSymbol = Mathf.RoundToInt((float)(seconds / 60)) + " min"; //m
        }
        else
        {
            elapsedSymbol = Mathf.RoundToInt((float)(seconds / 3600)) + " hr"; //h 
        }

        return elapsedSymbol;
    }
}
