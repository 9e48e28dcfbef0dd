/// <summary>
/// Carries a request's success flag with its forecast, and on success WeatherManager stores and
/// saves that forecast.
/// </summary>
public delegate void WeatherDataCallback(bool result, WeatherData weatherData);
