using UnityEngine;
public class ProviderManager : MonoSingleton<ProviderManager>
{
	/// <summary>
	/// All requests go through this provider; replacing it switches the weather service.
	/// </summary>
	public BaseWeatherProvider CurrentWeatherProvider = new OpenWeatherMap_Provider();
	/// <summary>
	/// Триггер для внешнего     UI. Триггерит о начале загрузки.
	/// </summary>
	public UnityEngine.Events.UnityAction OnLoadingDataAction;
	/// <summary>
	/// Get CityList
	/// </summary>
	/// <param name="locationName">Location name.</param>
	public void GetCityList( string locationName, CityListCallback callback)
	{
        // Stopping all coroutines cancels any request still in flight, so only the latest
        // request's callback runs and a cancelled one never calls back.
        this.StopAllCoroutines();
        this.StartCoroutine(CurrentWeatherProvider.GetFindCityListByString(locationName, callback));
	}

	public void GetWeatherForecastByCoordinates(LocationData info, UnityEngine.Events.UnityAction<bool, WeatherData> callback)
	{
		this.StopAllCoroutines();
		this.StartCoroutine(CurrentWeatherProvider.GetWeatherForecastByCoordinates(info.Latitude, info.Longitude, callback));
	}

	/// <summary>
	/// Get WeatherData
	/// </summary>
	/// <param name="latitude">Location latitude.</param>
	/// <param name="longitude">Location longitude.</param>
    /// <param name="callback">When finish</param> 
	public void GetWeatherForecastByCoordinates(float latitude, float longitude, UnityEngine.Events.UnityAction<bool ,WeatherData> callback)
	{
		this.StopAllCoroutines();
		this.StartCoroutine(CurrentWeatherProvider.GetWeatherForecastByCoordinates(latitude, longitude, callback));
	}

	public void GetTestWeatherForecast(WeatherDataCallback callback)
	{
		this.StopAllCoroutines();
		this.StartCoroutine(CurrentWeatherProvider.GetTestWeatherForecast(callback));
	}
}
