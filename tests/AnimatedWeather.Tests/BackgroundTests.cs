/*
 * Checks the animated background that a forecast drives: the cloud and lightning particle systems,
 * the night sky's stars, the sun's place on its curve and the parallax layers during a drag. Each
 * test opens a Play, which `using` disposes at the end. It feeds a made-up five-day forecast to
 * the WeatherManager singleton, picks the card for one time of day, raises the card update and
 * lets two seconds of play pass before asserting. The helper properties look each part up afresh
 * through the BackgroundController singleton, so they always see the background shown at that
 * moment. The class is in the "player" collection with the other test classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("player")]
public class BackgroundTests
{
    private static ParallaxBackground Shown => MonoSingleton<BackgroundController>.Instance.ParallaxBackground;
    private static ParticleSystem Clouds => Shown.PrecipirationControllers.OfType<CloudController>().Single().GetComponent<ParticleSystem>();
    private static ParticleSystem Lightning => Shown.PrecipirationControllers.OfType<LightingController>().Single().GetComponent<ParticleSystem>();
    private static RawImage Stars => Shown.GetComponentInChildren<Night_SkyLayer>().GetComponentInChildren<RawImage>();

    /// <summary>A forecast of five days whose cards all have the given sky, shown at the given time of day.</summary>
    private static void ShowForecast(Play play, CloudType cloud, bool lightning, DayTime dayTime)
    {
        var days = new List<WeatherDay>();
        for (int d = 0; d < 5; d++)
        {
            // Sunrise at 08:00 and sunset at 16:00 are the same on every day, so only the chosen
            // card's time of day changes what the sun does.
            var day = new WeatherDay { DayDate = DateTime.Today.AddDays(d), SunriseTime = "08:00", SunsetTime = "16:00" };
            // Going by the hour rules in CardRulesTests, these four slots give one card of each
            // time of day: 3 is night, 9 morning, 15 day and 21 evening.
            foreach (var hour in new[] { 3, 9, 15, 21 })
            {
                var card = new WeatherCard { Date = day.DayDate.AddHours(hour), Temperature = 1, Pressure = 1000, Humidity = 80, WindSpeed = 10, Description = "clear_sky", CloudType = cloud, IsLighting = lightning };
                card.SetCardTime(hour);
                day.AddCard(card);
            }
            days.Add(day);
        }
        // The forecast goes to WeatherManager as new data. The card for the asked time of day is
        // then picked, and the card update is raised so that the background redraws from it.
        MonoSingleton<WeatherManager>.Instance.CallbackToUpdateWeatherData(true, new WeatherData(DateTime.Now, Play.London, days));
        MonoSingleton<WeatherManager>.Instance.SetCurrentWeatherCard(dayTime);
        MonoSingleton<GlobalEventSystem>.Instance.OnUpdateWeatherCard_Call();
        // Two seconds of play let the particle systems and fades settle before the asserts read
        // them.
        play.Run(2);
    }

    [Fact]
    public void StormNightPlaysCloudsAndLightningWithoutStars()
    {
        using var play = new Play();
        ShowForecast(play, CloudType.Storm, true, DayTime.Night);
        Assert.True(Clouds.isPlaying);
        // A storm asks for 60 cloud particles, while a light sky asks for 10 (see the day test
        // below).
        Assert.Equal(60, Clouds.maxParticles);
        Assert.True(Lightning.isPlaying);
        Assert.False(Stars.enabled);
    }

    [Fact]
    public void ClearNightShowsStarsAndStopsClouds()
    {
        using var play = new Play();
        ShowForecast(play, CloudType.NoCloud, false, DayTime.Night);
        Assert.True(Stars.enabled);
        // At a clear night the stars are both enabled and fully opaque, to two decimals.
        Assert.Equal(1f, Stars.color.a, 2);
        Assert.False(Clouds.isPlaying);
        Assert.False(Lightning.isPlaying);
    }

    [Fact]
    public void DayCardMovesTheSunToItsRatio()
    {
        using var play = new Play();
        ShowForecast(play, CloudType.Light, false, DayTime.Day);
        var sun = UnityEngine.Object.FindObjectOfType<SunMoon>().SunCurveMover;
        // The day card puts the sun halfway along its curve, which places the Sun object at a
        // height of about 4.
        Assert.Equal(0.5f, sun.CurrentDistanceRatio, 2);
        Assert.Equal(4f, GameObject.Find("Sun").transform.position.y, 1);
        // By day the night sky layer's image is fully transparent.
        Assert.Equal(0f, Shown.GetComponentInChildren<Night_SkyLayer>().GetComponent<Image>().color.a, 2);
        Assert.Equal(10, Clouds.maxParticles);
    }

    [Fact]
    public void DragMovesTheParallaxLayersAndTheEndPutsThemBack()
    {
        using var play = new Play();
        ShowForecast(play, CloudType.Light, false, DayTime.Day);
        var far = Shown.Layers[0].transform;
        var near = Shown.Layers[1].transform;
        var start = (far.localPosition.x, near.localPosition.x);
        // A drag of 0.5 moves the far layer 0.1 and the near layer 0.3 to the left, so the nearer
        // layer moves more.
        MonoSingleton<GlobalEventSystem>.Instance.CallOnDrag(0.5f);
        Assert.Equal(start.Item1 - 0.1f, far.localPosition.x, 3);
        Assert.Equal(start.Item2 - 0.3f, near.localPosition.x, 3);
        // After a tenth of a second the clouds have moved to the x of the layer they are attached
        // to, and that x is no longer 0.
        play.Run(0.1f);
        Assert.NotEqual(0f, Shown.CloudAttachedLayer.transform.position.x);
        Assert.Equal(Shown.CloudAttachedLayer.transform.position.x, Clouds.transform.position.x, 3);
        MonoSingleton<GlobalEventSystem>.Instance.OnEndDrag_Call();
        // The tuple compare is exact, so ending the drag must put both layers back at exactly
        // their starting x.
        Assert.Equal(start, (far.localPosition.x, near.localPosition.x));
    }
}
