/*
 * Defines the contract for weather providers: coroutines that find cities by name and fetch
 * forecasts by coordinates, reporting results through callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public abstract class BaseWeatherProvider
{
    public abstract IEnumerator GetFindCityListByString(string LocationName, CityListCallback callback);
    public abstract IEnumerator GetWeatherForecastByCoordinates(float latitude, float longitude, UnityEngine.Events.UnityAction<bool, WeatherData> resultAction);
	public abstract IEnumerator GetTestWeatherForecast(WeatherDataCallback callback);
}
