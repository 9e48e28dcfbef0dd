/*
 * Calls ProviderManager directly, handing it callbacks, and runs player frames until a callback
 * fires, with the shared HTTP proxy answering in real time. The constructor takes the collection's
 * Servers fixture so that one test can stop the proxy listener and start it again.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("player")]
public class ProviderTests
{
    private readonly Servers _servers;

    public ProviderTests(Servers servers)
    {
        _servers = servers;
    }

    [Fact]
    public void CitySearchGivesPlacesWithCountryNames()
    {
        using var play = new Play();
        List<LocationData> found = null;
        // A failure still sets a list, an empty one, so RunUntil ends, and the equality check then
        // fails, showing what came back.
        MonoSingleton<ProviderManager>.Instance.GetCityList("lon", (ok, list) => found = ok ? list : new List<LocationData>());
        Assert.True(play.RunUntil(() => found != null));
        Assert.Equal(new[] { "London United Kingdom", "London Canada", "Longyearbyen Svalbard and Jan Mayen" }, found.Select(l => l.Name + " " + l.Country));
        Assert.Equal(51.5f, found[0].Latitude, 1);
    }

    [Fact]
    public void ForecastByCoordinatesGivesFiveDaysOfCards()
    {
        using var play = new Play();
        WeatherData data = null;
        MonoSingleton<ProviderManager>.Instance.GetWeatherForecastByCoordinates(Play.London, (ok, result) => data = result);
        Assert.True(play.RunUntil(() => data != null));
        Assert.Equal(5, data.WeatherDaysList.Count);
        foreach (var day in data.WeatherDaysList)
        {
            // Each day's sunrise must come before its sunset. For every card, SetCardTime on the
            // card's hour must give the same DayTime, and the card must fall on its day's date.
            Assert.True(day.GetSunriseMinute() < day.GetSunsetMinute());
            Assert.NotEmpty(day.WeatherCardsList);
            foreach (var card in day.WeatherCardsList)
            {
                var check = new WeatherCard();
                check.SetCardTime(card.Date.Hour);
                Assert.Equal(check.DayTime, card.DayTime);
                Assert.Equal(day.DayDate.Date, card.Date.Date);
            }
        }
    }

    [Fact]
    public void ForecastWithoutAnXmlReplyFails()
    {
        using var play = new Play();
        // The port is kept so that the proxy restarts on the same address;
        // HttpClient.DefaultProxy, set once by Servers, still points there for the tests that
        // follow.
        int port = ((System.Net.IPEndPoint)_servers.Http.LocalEndpoint).Port;
        _servers.Http.Stop();
        try
        {
            bool? result = null;
            MonoSingleton<ProviderManager>.Instance.GetWeatherForecastByCoordinates(Play.London, (ok, data) => result = ok);
            Assert.True(play.RunUntil(() => result != null));
            Assert.False(result);
        }
        finally
        {
            _servers.Http = HttpProxy.Start(port);
        }
    }
}
