/*
 * Checks the rules inside WeatherCard: hour to time of day, cloud percent to cloud type, weather
 * condition code to lightning, and unit conversions that follow the UserSettings singleton. It
 * also checks the NextOf helper and the recent places list kept in the settings data. The
 * conversion and recent places tests open a Play first; NextOf works on a plain list and needs
 * none.
 */
using Xunit;

[Collection("player")]
public class CardRulesTests
{
    [Fact]
    public void CardRulesForTheForecast()
    {
        using var play = new Play();
        var card = new WeatherCard();
        // The pairs sit on the boundaries. Hour 5 is still night and 6 starts morning; 17 is still
        // day and 18 starts evening. Only morning and day count as day.
        var expected = new[] { (0, DayTime.Night, false), (5, DayTime.Night, false), (6, DayTime.Morning, true), (12, DayTime.Day, true), (17, DayTime.Day, true), (18, DayTime.Evening, false), (23, DayTime.Evening, false) };
        foreach (var (hour, dayTime, isDay) in expected)
        {
            card.SetCardTime(hour);
            Assert.Equal((dayTime, isDay), (card.DayTime, card.IsDay));
        }

        // The percent comes in as text. 30 is the last value for light, 31 to 75 give medium and
        // 76 gives storm.
        foreach (var (percent, cloud) in new[] { ("0", CloudType.NoCloud), ("30", CloudType.Light), ("31", CloudType.Medium), ("75", CloudType.Medium), ("76", CloudType.Storm) })
        {
            card.CalculateCloudsType(percent);
            Assert.Equal(cloud, card.CloudType);
        }

        // Codes 200 and 232 give lightning, while 199 just below and 500 do not.
        foreach (var (symbol, lightning) in new[] { ("199", false), ("200", true), ("232", true), ("500", false) })
        {
            card.CalculateOpenWeatherCondition(symbol);
            Assert.Equal(lightning, card.IsLighting);
        }

        card.Temperature = -5;
        card.WindSpeed = 36;
        card.Pressure = 1013.25f;
        var settings = MonoSingleton<UserSettings>.Instance;
        // With the starting units, temperature and wind are unchanged and the pressure of 1013.25
        // shows as the whole number 1013.
        Assert.Equal((-5, 36f, 1013f), (card.GetTemperature(), card.GetWind(), card.GetPressure()));
        settings.Temperature = TemperatureUnit.Fahrenheit;
        settings.Speed = SpeedUnit.MeterS;
        settings.Pressure = PressureUnit.mmHg;
        // Worked: −5 °C × 1.8 + 32 = 23 °F, 36 km/h ÷ 3.6 = 10 m/s, and 1013.25 hPa is about 760
        // mmHg.
        Assert.Equal((23, 10f, 760f), (card.GetTemperature(), card.GetWind(), card.GetPressure()));
        settings.Speed = SpeedUnit.MilesH;
        settings.Pressure = PressureUnit.atm;
        // Worked: 36 km/h is about 22.37 mph, shown as 22.4, and 1013.25 hPa is exactly 1 atm.
        Assert.Equal((22.4f, 1f), (card.GetWind(), card.GetPressure()));
    }

    [Fact]
    public void NextOfWrapsToTheFirst()
    {
        var units = new System.Collections.Generic.List<SpeedUnit> { SpeedUnit.KmH, SpeedUnit.MeterS, SpeedUnit.MilesH };
        Assert.Equal(SpeedUnit.MeterS, units.NextOf(SpeedUnit.KmH));
        // The last unit wraps to the first; the call is written once as an extension and once as a
        // plain static call.
        Assert.Equal(SpeedUnit.KmH, ClassExtentions.NextOf(units, SpeedUnit.MilesH));
    }

    [Fact]
    public void RecentPlacesAreNewestFirstWithoutRepeats()
    {
        using var play = new Play();
        var data = MonoSingleton<UserSettings>.Instance.SettingsData;
        // Worked: after P0 to P6 the list holds the five newest, P6, P5, P4, P3, P2. Adding P4
        // again moves it to the front rather than adding it twice.
        for (int i = 0; i < 7; i++) data.AddLastLocation(new LocationData { Name = "P" + i });
        data.AddLastLocation(new LocationData { Name = "P4" });
        Assert.Equal(new[] { "P4", "P6", "P5", "P3", "P2" }, data.LocationSettingsData.LastLocations.ConvertAll(l => l.Name));
    }
}
