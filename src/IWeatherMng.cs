/// <summary>
/// Weather entries are keyed by the int id AddWeather returns, which every other id-taking call
/// expects.
/// </summary>
public interface IWeatherMng
{
	int AddWeather(CityInfo inf);
	void RemoveWeather(int weatherId);
	WeatherList GetWeatherList();
	WeatherData GetWeather(int weatherId);
	void UpdateWeather(int weatherId);
	bool IsWeatherChanged(int weatherId);
	void SetupParams();
}
