using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the shown forecast with the selected day and card; brings back the saved forecast,
/// refreshes it for a place and saves each new one.
/// </summary>
public class WeatherManager : MonoSingleton<WeatherManager>
{
    public event Action<bool, WeatherData> OnWeatherDataLoadAction;

    public WeatherData CurrentWeatherData { get; private set; }
    public WeatherDay CurrentWeatherDay { get; private set; }
    public WeatherCard CurrentWeatherCard { get; private set; }

    public void Start()
    {
        StartCoroutine(LoadSavedWeather());
    }

    /// <summary>
    /// Waits one frame, so panels that subscribe in their own Start hear the first update.
    /// </summary>
    private IEnumerator LoadSavedWeather()
    {
        yield return null;
        LocationData location = MonoSingleton<UserSettings>.Instance.LocationData;
        CurrentWeatherData = MonoSingleton<UserSettings>.Instance.LoadWeatherData(location);
        if (CurrentWeatherData != null)
        {
            ShowCurrentWeather();
        }
        // With neither a forecast nor a place, nothing loads until the user picks a place.
        else if (location == null)
        {
            MonoSingleton<UIManager>.Instance.HidePreloader();
        }
        if (location != null)
        {
            RefreshCurrentWeatherForecast(location);
        }
    }

    public int CurrentWeatherDayIndex()
    {
        return CurrentWeatherData.WeatherDaysList.IndexOf(CurrentWeatherDay);
    }

    /// <summary>
    /// The new day keeps the selected time of day when it has that card.
    /// </summary>
    public void SetCurrentWeatherDay(int index)
    {
        CurrentWeatherDay = CurrentWeatherData.WeatherDaysList[index];
        SetCurrentWeatherCard(CurrentWeatherCard.DayTime);
    }

    /// <summary>
    /// Falls back to the first card of the day when it has none for that time of day.
    /// </summary>
    public void SetCurrentWeatherCard(DayTime dayTime)
    {
        CurrentWeatherCard = CurrentWeatherDay.GetWeatherCard(dayTime) ?? CurrentWeatherDay.WeatherCardsList.First();
    }

    public void SetCurrentWeatherCard(WeatherCard weatherCard)
    {
        CurrentWeatherCard = weatherCard;
    }

    /// <summary>
    /// Reloads the shown place, or the saved one while nothing is shown.
    /// </summary>
    public void RefreshCurrentWeatherForecast()
    {
        RefreshCurrentWeatherForecast(CurrentWeatherData != null ? CurrentWeatherData.LocationData : MonoSingleton<UserSettings>.Instance.LocationData);
    }

    /// <summary>
    /// The forecast keeps the name the place was chosen by, not the one the service gives.
    /// </summary>
    public void RefreshCurrentWeatherForecast(LocationData locationData)
    {
        if (locationData == null)
        {
            UpdateWeatherData(false, null);
            return;
        }
        MonoSingleton<ProviderManager>.Instance.GetWeatherForecastByCoordinates(locationData, (result, weatherData) =>
        {
            if (result)
            {
                weatherData.LocationData.Name = locationData.Name;
            }
            UpdateWeatherData(result, weatherData);
        });
    }

    /// <summary>
    /// Takes a forecast found by device location, whose place becomes the saved one.
    /// </summary>
    public void CallbackToUpdateWeatherData(bool result, WeatherData weatherData)
    {
        if (result)
        {
            MonoSingleton<UserSettings>.Instance.SaveLocation(weatherData.LocationData);
        }
        UpdateWeatherData(result, weatherData);
    }

    /// <summary>
    /// A failed load keeps the current forecast; listeners hear the result either way.
    /// </summary>
    private void UpdateWeatherData(bool result, WeatherData weatherData)
    {
        if (result)
        {
            CurrentWeatherData = weatherData;
            MonoSingleton<UserSettings>.Instance.SaveWeatherData(weatherData);
            ShowCurrentWeather();
        }
        else
        {
            MonoSingleton<UIManager>.Instance.HidePreloader();
        }

        if (OnWeatherDataLoadAction != null)
        {
            OnWeatherDataLoadAction(result, weatherData);
        }
    }

    /// <summary>
    /// Selects today (or the first day) and the card of the current time of day, then redraws.
    /// </summary>
    private void ShowCurrentWeather()
    {
        var days = CurrentWeatherData.WeatherDaysList;
        CurrentWeatherDay = days.FirstOrDefault(day => day.DayDate.Date == DateTime.Today) ?? days.First();
        var now = new WeatherCard();
        now.SetCardTime(DateTime.Now.Hour);
        SetCurrentWeatherCard(now.DayTime);

        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
        MonoSingleton<UIManager>.Instance.HidePreloader();
    }
}
