/*
 * Checks pure calculations that need no player or servers: sunrise and sunset times, including
 * polar cases, and the wrap-around path on a 0-to-1 cycle.
 */
using System;
using Xunit;

public class SunAndPathTests
{
    [Fact]
    public void SunriseAndSunsetOfLondonAtMidsummer()
    {
        // Almanac: London, 21 June 2024, sunrise 04:43, sunset 21:21 (BST, UTC+1).
        var value = SunsetSunriceCalculator.Calculate(new DateTime(2024, 6, 21), -0.1278, 51.5074, 1);
        // Allows three minutes on either side of the almanac time.
        Assert.InRange(Minutes(value.sunrise), 4 * 60 + 43 - 3, 4 * 60 + 43 + 3);
        Assert.InRange(Minutes(value.sunset), 21 * 60 + 21 - 3, 21 * 60 + 21 + 3);
    }

    [Fact]
    public void PolarNightAndMidnightSunKeepTheSunDownOrUp()
    {
        // At latitude 78.22 the sun stays down at the December solstice and up at the June one,
        // and the padded texts must match exactly.
        var night = SunsetSunriceCalculator.Calculate(new DateTime(2024, 12, 21), -15.65, 78.22, 1);
        Assert.Equal(("  always invisible", "  always invisible"), (night.sunrise, night.sunset));
        var day = SunsetSunriceCalculator.Calculate(new DateTime(2024, 6, 21), -15.65, 78.22, 2);
        Assert.Equal(("   always visible ", "   always visible "), (day.sunrise, day.sunset));
    }

    [Fact]
    public void PathAroundTheCycleTakesTheShortWay()
    {
        // Going from 0.9 to 0.1 wraps through 1: 0.1 plus 0.1 gives a length of 0.2, drawn as two
        // lines.
        Assert.Equal(0.2f, aWeatherTools.CalculatePath(0.9f, 0.1f).Lenght, 3);
        Assert.Equal(2, aWeatherTools.CalculatePath(0.9f, 0.1f).PathLines.Length);
        // From 0.4 to 0.6 there is no wrap, so a single line.
        Assert.Single(aWeatherTools.CalculatePath(0.4f, 0.6f).PathLines);
    }

    /// <summary>
    /// Turns "hh:mm" into minutes since midnight, e.g. "04:43" → 4·60+43 = 283.
    /// </summary>
    private static int Minutes(string hhmm)
    {
        var parts = hhmm.Split(':');
        return int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
    }
}
