/*
 * Drives the player through its pop-ups with text commands (click, type, key) against the loopback
 * servers shared by the "player" collection. Each test then checks shown texts, singleton state
 * and opened URLs or logged events. Each test builds its own Play over a fresh data folder and
 * disposes it with using. Restart runs the player again over that same folder, so whatever an
 * assertion reads after a restart had to be saved and loaded back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("player")]
public class PopUpTests
{
    /// <summary>
    /// A property rather than a stored value, so each read fetches Instance anew instead of holding
    /// one taken before a restart.
    /// </summary>
    private static SettingsData Settings => MonoSingleton<UserSettings>.Instance.SettingsData;

    /// <summary>
    /// Clicking the place name opens the search pop-up, and typing the query starts a search; Do
    /// asserts that each command was accepted and then runs half a second of frames.
    /// </summary>
    private static void Search(Play play, string name)
    {
        play.Do("click LocationName");
        play.Do("type FindLocationInput " + name);
    }

    [Fact]
    public void SearchIsRefusedForShortAndNonLatinNames()
    {
        using var play = new Play();
        // Two letters are under the three-character minimum that the message names.
        Search(play, "Lo");
        Assert.Equal("Enter at least 3 characters", play.Shown("FindLocationResult"));
        play.Do("type FindLocationInput Лондон");
        Assert.Equal("Use Latin letters only", play.Shown("FindLocationResult"));
        // Even after another second of frames no result row exists, so neither refused query
        // produced items.
        play.Run(1);
        Assert.Null(play.Shown("LocationItem1Name"));
    }

    [Fact]
    public void SearchAndSelectLoadsTheForecastAndSavesThePlace()
    {
        // Starts from a player already showing London's forecast, so choosing a place must replace
        // that forecast.
        using var play = Play.WithForecast();
        Search(play, "Lon");
        // Each item's region comes with its own reply, in any order.
        Assert.True(play.RunUntil(() => play.Shown("LocationItem1Country") == "United Kingdom, England" && play.Shown("LocationItem2Country") == "Canada, Ontario"));
        Assert.Equal("Found 3 locations", play.Shown("FindLocationResult"));
        Assert.Equal("London", play.Shown("LocationItem1Name"));
        // Both first items are named London; the latitude check below, near 42.98 to one decimal,
        // is what shows that the Canadian one was loaded.
        play.Do("click LocationItem2");
        Assert.True(play.RunUntil(() => play.Shown("LocationNameText") == "London" && play.Shown("FindLocationTitle") == null));
        Assert.Equal(42.98f, MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.LocationData.Latitude, 1);
        Assert.Equal("Canada", Settings.LocationSettingsData.LastLocations[0].Country);
        Assert.Equal("Canada", MonoSingleton<UserSettings>.Instance.LocationData.Country);
        // After the restart, LoadLocation must return the place saved by the selection, not the
        // London saved by WithForecast.
        play.Restart();
        Assert.Equal("Canada", MonoSingleton<UserSettings>.Instance.LoadLocation().Country);
    }

    [Fact]
    public void FavouriteTogglesAndPersists()
    {
        using var play = new Play();
        Search(play, "Mos");
        Assert.True(play.RunUntil(() => play.Shown("LocationItem2Name") == "Moscow"));
        play.Do("click LocationItem2Favourite");
        // Selecting a place closes the pop-up, so reopening it after the restart shows the stored
        // list rather than search results.
        play.Do("click LocationItem1");
        play.Restart();
        play.Do("click LocationName");
        Assert.Equal(("Moscow", "United States"), (play.Shown("LocationItem1Name"), play.Shown("LocationItem1Country")?.Split(',')[0]));
        // Only the favourite is listed, so the second row must be empty.
        Assert.Null(play.Shown("LocationItem2Name"));
        Assert.True(Settings.IsFavouriteLocation(Settings.LocationSettingsData.FavouriteLocations[0]));
        play.Do("click LocationItem1Favourite");
        play.Restart();
        // Unmarking and restarting must leave no favourite stored.
        Assert.Empty(Settings.LocationSettingsData.FavouriteLocations);
    }

    [Fact]
    public void FavouritesFollowTheResultsOfAShorterSearch()
    {
        using var play = new Play();
        Search(play, "Lon");
        // Longyearbyen is the third "Lon" result; it is marked before two further searches.
        Assert.True(play.RunUntil(() => play.Shown("LocationItem3Name") == "Longyearbyen"));
        play.Do("click LocationItem3Favourite");
        play.Do("type FindLocationInput Sydney");
        Assert.True(play.RunUntil(() => play.Shown("LocationItem1Name") == "Sydney"));
        play.Do("click LocationItem1Favourite");
        play.Do("type FindLocationInput Paris");
        Assert.True(play.RunUntil(() => play.Shown("LocationItem1Name") == "Paris"));
        // Paris heads the list and both favourites follow it, in the order they were marked, even
        // though neither matches the query.
        Assert.Equal(("Longyearbyen", "Sydney"), (play.Shown("LocationItem2Name"), play.Shown("LocationItem3Name")));
    }

    [Fact]
    public void DeviceLocationLoadsItsForecastOrSaysTheServiceIsOff()
    {
        using var play = new Play();
        play.Do("click LocationName");
        play.Do("click GPSButton");
        // With AW_DEVICE_LOCATION unset the player reports that the location service is off.
        Assert.Equal("Location service is off", play.Shown("FindLocationResult"));
        // The variable is process-wide, so the finally block clears it to keep it from leaking
        // into other tests.
        Environment.SetEnvironmentVariable("AW_DEVICE_LOCATION", "-33.87,151.21");
        try
        {
            play.Do("click GPSButton");
            Assert.True(play.RunUntil(() => play.Shown("LocationNameText") == "Sydney"));
            // The click switches the temperature unit, and the restart must keep it, as the °F
            // check shows.
            play.Do("click MainTemperatureText");
            play.Restart();
            // After the restart the forecast is loaded again from the device position, which is
            // logged as a successful GPS download.
            Assert.True(play.RunUntil(() => Analytics.Flurry.LoggedEvents.Contains("event Forecast GPS download=Successful")));
            Assert.Equal("Sydney", play.Shown("LocationNameText"));
            Assert.EndsWith("°F", play.Shown("MainTemperatureText"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("AW_DEVICE_LOCATION", null);
        }
    }

    [Fact]
    public void SettingsPressChangesAndKeepsTheUnit()
    {
        using var play = Play.WithForecast();
        play.Do("key Menu");
        Assert.Equal("hPa", play.Shown("PressureValue"));
        play.Do("click PressureButton");
        Assert.Equal("mmHg", play.Shown("PressureValue"));
        Assert.EndsWith("\nmmHg", play.Shown("PressureText"));
        // One click sets the layout to "Morning to night", which is stored under the name
        // NightLast.
        play.Do("click LayoutButton");
        Assert.Equal("Morning to night", play.Shown("LayoutValue"));
        play.Restart();
        Assert.EndsWith("\nmmHg", play.Shown("PressureText"));
        Assert.Equal("NightLast", Settings.UILayout.name);
    }

    [Fact]
    public void ResetErasesSettingsAndFilesAndQuits()
    {
        using var play = Play.WithForecast();
        // Switching the unit first means the Celsius check at the end proves that the reset
        // restored the default.
        play.Do("click MainTemperatureText");
        play.Do("key Menu");
        play.Do("click ResetButton");
        // Answering no must leave the app running; only yes requests a quit.
        play.Do("click ResetNo");
        Assert.False(PlayerHost.QuitRequested);
        play.Do("click ResetButton");
        play.Do("click ResetYes");
        Assert.True(PlayerHost.QuitRequested);
        Assert.False(PlayerPrefs.HasKey("HasPlayed"));
        // Only PlayerPrefs.json may remain in the data folder.
        Assert.Equal(new[] { "PlayerPrefs.json" }, Directory.GetFiles(play.DataPath).Select(Path.GetFileName));
        Assert.Equal(TemperatureUnit.Celsius, Settings.TemperatureUnit);
    }

    [Fact]
    public void BackgroundChangeIsShownAndPersists()
    {
        using var play = Play.WithForecast();
        play.Do("click MainMenuButton");
        Assert.Equal("Mountains", play.Shown("BackgroundValue"));
        play.Do("click BackgroundButton");
        Assert.Equal("Sea", play.Shown("BackgroundValue"));
        Assert.Equal("Sea", MonoSingleton<BackgroundController>.Instance.ParallaxBackground.Name);
        // Exactly one object carries a ParallaxBackground, so the switch replaces the scene
        // background rather than adding a second one.
        Assert.Single(PlayerHost.SceneObjects, g => g.GetComponent<ParallaxBackground>() != null);
        play.Restart();
        Assert.Equal("Sea", MonoSingleton<BackgroundController>.Instance.ParallaxBackground.Name);
    }

    [Fact]
    public void EscapeClosesTheTopPopUpOrAsksToQuit()
    {
        using var play = Play.WithForecast();
        play.Do("click MainMenuButton");
        play.Do("click SettingsButton");
        // Escape closes the topmost pop-up first, then the menu, and on the bare main screen asks
        // whether to quit.
        play.Do("key Escape");
        Assert.Null(play.Shown("SettingsTitle"));
        Assert.Equal("Settings", play.Shown("SettingsButton"));
        play.Do("key Escape");
        Assert.Null(play.Shown("SettingsButton"));
        play.Do("key Escape");
        Assert.Equal("Quit the app?", play.Shown("QuitQuestion"));
        int entered = 0;
        // Return, pressed while the quit question is open, must still reach a listener added
        // through InputManager, exactly once.
        MonoSingleton<InputManager>.Instance.AddListenerToReturn(() => entered++);
        play.Do("key Return");
        Assert.Equal(1, entered);
        play.Do("click QuitYes");
        Assert.True(PlayerHost.QuitRequested);
    }

    [Fact]
    public void BuyProOpensTheStoreAndRecordsTheEvent()
    {
        using var play = Play.WithForecast();
        // The fourth day's button brings up the buy prompt; the store URL must come from
        // ApplicationSettings, and the prompt closes afterwards.
        play.Do("click DayButton4");
        play.Do("click BuyProButton");
        Assert.Equal(ApplicationSettings.Settings.ProVersionURL, PlayerHost.OpenedUrls.Single());
        Assert.Contains("event OpenMarket=Buy Popup", Analytics.Flurry.LoggedEvents);
        Assert.Null(play.Shown("BuyProText"));
    }

    [Fact]
    public void TextsFollowARussianSystemLanguage()
    {
        // Both cultures are saved so the finally block can restore them for later tests.
        var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        var russian = new CultureInfo("ru-RU");
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = russian;
        try
        {
            using var play = new Play();
            // The device also writes numbers and dates the Russian way.
            CultureInfo.CurrentCulture = russian;
            Assert.Equal("Выберите место", play.Shown("LocationNameText"));
            Assert.Equal("Версия 1.0", play.Shown("VersionText"));
            Search(play, "Moscow");
            Assert.True(play.RunUntil(() => play.Shown("LocationItem1Country") == "Russia, Moscow"));
            play.Do("click LocationItem1");
            Assert.True(play.RunUntil(() => play.Shown("LocationNameText") == "Moscow" && play.Shown("FindLocationTitle") == null));
            var card = MonoSingleton<WeatherManager>.Instance.CurrentWeatherCard;
            // The card title must end with the genitive month name and a part-of-day word. For
            // example, a March card uses MonthGenitiveNames index 2. The DayTime values 0 to 3 are
            // taken to line up with the four words in this order.
            Assert.EndsWith(" " + russian.DateTimeFormat.MonthGenitiveNames[card.Date.Month - 1] + ", " + new[] { "утро", "день", "вечер", "ночь" }[(int)card.DayTime], play.Shown("CardTitle"));
            // The first day's label is its Russian weekday name, title-cased by Russian TextInfo.
            Assert.Equal(russian.TextInfo.ToTitleCase(MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.WeatherDaysList[0].DayDate.ToString("dddd", russian)), play.Shown("Day1Name"));
            // Moscow at latitude 55.76 shows that the Russian Moscow was chosen.
            Assert.Equal(55.76f, MonoSingleton<WeatherManager>.Instance.CurrentWeatherData.LocationData.Latitude, 1);
            play.Do("key Menu");
            Assert.Equal(("Давление", "Ночь - вечер"), (play.Shown("PressureLabel"), play.Shown("LayoutValue")));
        }
        finally
        {
            (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
        }
    }
}
