/// <summary>
/// Explicit ids 0 to 6, None being 0, so stored ints keep their meaning even if members are
/// reordered.
/// </summary>
public enum WeatherProviderType : int
{
	None = 0,
	Yr = 1,
	Accuweather = 2,
    Google = 3,
    MyForecast = 4,
	wUnderground = 5,
    OpenWeatherMap = 6,
}
