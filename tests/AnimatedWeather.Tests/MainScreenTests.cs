/*
 * Drives the main screen through Play. Most tests start from Play.WithForecast, read texts back
 * with play.Shown by object name, and act with play.Do commands such as click, type and swipe. The
 * WeatherManager singleton holds the current data, day and card. Some tests set its fields
 * directly and then raise a UI event so the screen redraws without a new download. The Servers
 * object holds the HTTP server; the restart test stops it so the refresh at start fails, and
 * restarts it on the same port in a finally block.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("player")]
public class MainScreenTests
{
    private readonly Servers _servers;

    public MainScreenTests(Servers servers)
    {
        _servers = servers;
    }

    private static WeatherManager Weather => MonoSingleton<WeatherManager>.Instance;

    [Fact]
    public void StartWithASavedPlaceShowsItsForecast()
    {
        using var play = Play.WithForecast();
        Assert.Equal("London", play.Shown("LocationNameText"));
        // The expected formats are a signed whole temperature with °C, compass letters over a km/h
        // speed, and a pressure over "hPa". Sunrise is a 0x:xx time over a 1x:xx sunset, and
        // humidity is a percent.
        Assert.Matches(@"^[+-]?\d+°C$", play.Shown("MainTemperatureText"));
        Assert.Matches(@"^[NESW]+\n[\d.]+ km/h$", play.Shown("WindText"));
        Assert.Matches(@"^\d+\nhPa$", play.Shown("PressureText"));
        Assert.Matches(@"^0\d:\d\d\n1\d:\d\d$", play.Shown("SunsetSunriseText"));
        Assert.Matches(@"^\d+%$", play.Shown("HumidityText"));
        Assert.Equal("less minute", play.Shown("LastUpdateDate"));
        // From 21:00 the forecast's first slot is dropped and its first day is tomorrow.
        var first = Weather.CurrentWeatherData.WeatherDaysList[0].DayDate;
        Assert.Equal(Weather.CurrentWeatherData.UpdateTime.AddHours(3).Date, first.Date);
        // For example, data updated at 22:30 reaches 01:30 three hours later, so the first day is
        // tomorrow and the title starts "Tomorrow " before the day of the month. An update at
        // 10:00 gives "Today ".
        Assert.StartsWith((first.Date == DateTime.Today ? "Today " : "Tomorrow ") + first.ToString("dd"), play.Shown("CardTitle"));
        Assert.Equal(first.ToString("dddd"), play.Shown("Day1Name"));
        Assert.NotEmpty(play.Shown("DescriptionText"));
        Assert.NotEmpty(play.Shown("Time1Temperature"));
        // No Preloader object is left once the forecast is shown.
        Assert.Null(GameObject.Find("Preloader"));
    }

    [Fact]
    public void RefreshButtonReloadsTheForecast()
    {
        using var play = Play.WithForecast();
        Weather.CurrentWeatherData.UpdateTime = DateTime.Now.AddHours(-3);
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateUI_Call();
        // Moving the update time three hours back and raising the UI update changes only the age
        // shown, not the data.
        Assert.Equal("3 hr", play.Shown("LastUpdateDate"));
        play.Do("click RefreshWeatherButton");
        // RunUntil returns true once the condition holds, here when the reload has made the data
        // fresh again.
        Assert.True(play.RunUntil(() => play.Shown("LastUpdateDate") == "less minute"));
        Assert.Equal("London", play.Shown("LocationNameText"));
    }

    [Fact]
    public void DayButtonsChangeTheDayAndTheFourthIsLocked()
    {
        using var play = Play.WithForecast();
        play.Do("click DayButton2");
        // The day buttons count from 1 and the day index from 0, so DayButton2 selects index 1.
        Assert.Equal(1, Weather.CurrentWeatherDayIndex());
        // A day after tomorrow has no word before its date.
        var second = Weather.CurrentWeatherData.WeatherDaysList[1].DayDate;
        Assert.StartsWith((second.Date == DateTime.Today.AddDays(1) ? "Tomorrow " : " ") + second.ToString("dd"), play.Shown("CardTitle"));
        // In this free build the fourth day button reads "Buy". Clicking it keeps day index 1 and
        // shows the Pro text instead.
        Assert.Equal("Buy", play.Shown("Day4Name"));
        play.Do("click DayButton4");
        Assert.Equal(1, Weather.CurrentWeatherDayIndex());
        Assert.Equal("The Pro version shows the fourth day", play.Shown("BuyProText"));
    }

    [Fact]
    public void TimeButtonAndSwipeChangeTheCard()
    {
        using var play = Play.WithForecast();
        play.Do("click DayButton2");
        play.Do("click TimeButton1");
        // TimeButton1 is the night card. A swipe of −0.3 moves on to morning, 0.05 is too short to
        // change anything, and 0.3 goes back to night.
        Assert.EndsWith(", night", play.Shown("CardTitle"));
        play.Do("swipe -0.3");
        Assert.EndsWith(", morning", play.Shown("CardTitle"));
        play.Do("swipe 0.05");
        Assert.EndsWith(", morning", play.Shown("CardTitle"));
        play.Do("swipe 0.3");
        Assert.EndsWith(", night", play.Shown("CardTitle"));
    }

    [Fact]
    public void TappingTheTemperatureSwitchesUnits()
    {
        using var play = Play.WithForecast();
        int celsius = Weather.CurrentWeatherCard.Temperature;
        play.Do("click MainTemperatureText");
        // For example, 10 °C becomes 10 × 1.8 + 32 = 50 °F after rounding.
        Assert.Equal((int)Math.Round(celsius * 1.8 + 32), int.Parse(play.Shown("MainTemperatureText").TrimEnd('°', 'F')));
        Assert.EndsWith("°F", play.Shown("MainTemperatureText"));
        TimeButtonsShowTheirCards();
        play.Do("click MainTemperatureText");
        Assert.EndsWith("°C", play.Shown("MainTemperatureText"));
        TimeButtonsShowTheirCards();

        void TimeButtonsShowTheirCards()
        {
            for (int i = 1; i <= 4; i++)
            {
                string button = play.Shown("Time" + i + "Temperature").TrimEnd('°');
                play.Do("click TimeButton" + i);
                // The time button's text without its "°" must match the main text without its last
                // two chars ("°F" or "°C"), so each time button's temperature matches its card in
                // both units.
                Assert.Equal(button, play.Shown("MainTemperatureText")[..^2]);
            }
        }
    }

    [Fact]
    public void TapOnTheLandscapeHidesAndShowsThePanels()
    {
        using var play = Play.WithForecast();
        var panels = new[] { "TopPanel", "DownPanel" }.Select(name => GameObject.Find(name).GetComponent<BaseDraggablePanel>()).ToArray();
        play.Do("click ScreenGestureHandler");
        play.Run(1);
        // After a second each panel is within one unit of MinPos, its hidden place; the second tap
        // brings it back to within one unit of DefaultPos.
        Assert.All(panels, panel => Assert.InRange(((RectTransform)panel.transform).anchoredPosition.y - panel.MinPos, -1, 1));
        play.Do("click ScreenGestureHandler");
        play.Run(1);
        Assert.All(panels, panel => Assert.InRange(((RectTransform)panel.transform).anchoredPosition.y - panel.DefaultPos, -1, 1));

        // A release, or a hide, while the panel still eases elsewhere takes it to the new place.
        var top = panels[0];
        top.SwitchPanel();
        top.OnEndDrag(null);
        play.Run(1);
        Assert.InRange(((RectTransform)top.transform).anchoredPosition.y - top.DefaultPos, -1, 1);
        ((RectTransform)top.transform).anchoredPosition = new Vector2(0, top.DefaultPos + 100);
        top.OnEndDrag(null);
        top.HidePanel();
        play.Run(1);
        Assert.InRange(((RectTransform)top.transform).anchoredPosition.y - top.MinPos, -1, 1);
    }

    [Fact]
    public void RestartBringsSettingsAndForecastBack()
    {
        using var play = Play.WithForecast();
        play.Do("click MainTemperatureText");
        Weather.CurrentWeatherData.UpdateTime = DateTime.Now.AddHours(-5);
        Weather.CurrentWeatherData.WeatherDaysList[0].WeatherCardsList[0].WindGusts = 12;
        MonoSingleton<UserSettings>.Instance.SaveWeatherData(Weather.CurrentWeatherData);
        // The port is kept so the restarted server answers at the same address.
        int port = ((System.Net.IPEndPoint)_servers.Http.LocalEndpoint).Port;
        _servers.Http.Stop();
        try
        {
            play.Restart();
            play.RunUntil(() => false, 1); // the refresh at start fails meanwhile
        }
        finally
        {
            // Restarting in finally leaves a server for the other tests even if the restart or the
            // run throws.
            _servers.Http = HttpProxy.Start(port);
        }
        // Each value comes from the saved data, not from a download: the 5-hour age, the °F unit
        // picked before the restart, and the wind gusts of 12 set only in the save.
        Assert.Equal("5 hr", play.Shown("LastUpdateDate"));
        Assert.Equal("London", play.Shown("LocationNameText"));
        Assert.EndsWith("°F", play.Shown("MainTemperatureText"));
        Assert.Equal(12, Weather.CurrentWeatherData.WeatherDaysList[0].WeatherCardsList[0].WindGusts);
    }

    [Fact]
    public void FreeBuildShowsItsLicence()
    {
        using var play = Play.WithForecast();
        Assert.Equal("Free version", play.Shown("LicenseText"));
        Assert.Equal("FreeBanner", GameObject.Find("LicenseImage").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Worked: −300 − 50 × 400 / 160 = −300 − 125 = −425.
        Assert.Equal(-300 - 50 * 400 / 160f, GameObject.Find("TopPanel").GetComponent<BaseDraggablePanel>().DefaultPos);
        Assert.Equal("Pro", play.Shown("Day4Temperature"));
    }

    [Fact]
    public void LastUpdateAgeWording()
    {
        using var play = Play.WithForecast();
        var panel = UnityEngine.Object.FindObjectOfType<LastUpdateTimePanel>();
        // Ages in seconds: 30 is under a minute, 60 is 1 min, 3569 (about 59.5 minutes) is still
        // 59 min, 3600 is 1 hr, and 5400 (1.5 hours) shows as 2 hr.
        foreach (var (ago, text) in new[] { (30, "less minute"), (60, "1 min"), (3569, "59 min"), (3600, "1 hr"), (5400, "2 hr") })
        {
            Weather.CurrentWeatherData.UpdateTime = DateTime.Now.AddSeconds(-ago);
            Assert.Equal(text, panel.GetLastUpdateDate());
        }
    }

    [Fact]
    public void SwipePastTheLastTimeOfDayMovesToTheNextDayAndStopsAtTheLastAllowed()
    {
        using var play = Play.WithForecast();
        var gestures = UnityEngine.Object.FindObjectOfType<ScreenGestureHandler>();
        Weather.SetCurrentWeatherDay(0);
        Weather.SetCurrentWeatherCard(DayTime.Evening);
        // A swipe left from day 0's evening goes on to day 1's night, and a swipe right comes
        // back. From day 2's evening nothing changes, because the next day, index 3, is the locked
        // fourth day.
        gestures.ChangeDayTime(-0.3f);
        Assert.Equal((1, DayTime.Night), (Weather.CurrentWeatherDayIndex(), Weather.CurrentWeatherCard.DayTime));
        gestures.ChangeDayTime(0.3f);
        Assert.Equal((0, DayTime.Evening), (Weather.CurrentWeatherDayIndex(), Weather.CurrentWeatherCard.DayTime));
        Weather.SetCurrentWeatherDay(2);
        Weather.SetCurrentWeatherCard(DayTime.Evening);
        gestures.ChangeDayTime(-0.3f);
        Assert.Equal((2, DayTime.Evening), (Weather.CurrentWeatherDayIndex(), Weather.CurrentWeatherCard.DayTime));
    }
}
