/*
 * Provider contract whose load calls hand results to delegates, a CityInfo list for a name search
 * and WeatherData for a city, with StopLoad to halt loading.
 */
using System.Collections.Generic;

public delegate void OnListLoaded(List<CityInfo> lst);
public delegate void OnWeatherLoaded(WeatherData dat);

public interface IWeatherProvider
{
	void LoadCityList(string cityName, OnListLoaded loadEvent);
	void LoadWeatherData(CityInfo info, OnWeatherLoaded loadEvent);
	void StopLoad();
}
