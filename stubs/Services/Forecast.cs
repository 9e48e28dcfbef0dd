// Replaces the forecast of api.openweathermap.org: three-hour slots computed from the place,
// the season (by hemisphere) and the local solar hour, varied by a fixed hash of place and slot.
using System.Globalization;
using System.Xml.Linq;

public static class Forecast
{
    static readonly string[] Codes = "N NNE NE ENE E ESE SE SSE S SSW SW WSW W WNW NW NNW".Split(' ');

    public static string F(double v) => v.ToString("0.####", CultureInfo.InvariantCulture);

    public static string Xml(double lat, double lon, int count)
    {
        var city = City.Nearest(lat, lon);
        var now = DateTime.UtcNow;
        var start = new DateTime(now.Year, now.Month, now.Day, now.Hour / 3 * 3, 0, 0);
        long place = (long)Math.Round(lat * 100) * 100003 + (long)Math.Round(lon * 100);
        // The timezone here is the longitude rounded to whole hours of 15 degrees, given in
        // seconds, whereas the real service gives the place's actual offset. Only lat, lon and the
        // count reach this method, so a units or lang argument, which the real service honours,
        // changes nothing.
        return new XElement("weatherdata",
            new XElement("location", new XElement("name", city.Name), new XElement("type"), new XElement("country", city.Country),
                new XElement("timezone", (int)Math.Round(lon / 15) * 3600),
                new XElement("location", new XAttribute("latitude", F(lat)), new XAttribute("longitude", F(lon)))),
            new XElement("forecast", Enumerable.Range(0, count).Select(i => Slot(place, lat, lon, start.AddHours(3 * i))))).ToString();
    }

    static XElement Slot(long place, double lat, double lon, DateTime t)
    {
        long n = t.Ticks / TimeSpan.TicksPerHour / 3;
        double season = -Math.Sign(lat) * Math.Cos(2 * Math.PI * (t.DayOfYear - 15) / 365.25); // -1 midwinter, 1 midsummer
        double solarHour = t.Hour + lon / 15;
        double cloud = Smooth(place, n, 8, 1);
        double temp = 28 - 0.006 * lat * lat + 0.25 * Math.Abs(lat) * season
            + Math.Cos(2 * Math.PI * (solarHour - 15) / 24) * (5 - 3 * cloud) + (Smooth(place, n, 16, 2) - 0.5) * 6 + Hash(place, n, 3) - 0.5;
        double amount = cloud < 0.65 ? 0 : (cloud - 0.65) * 70 * (0.3 + 0.7 * Hash(place, n, 4));
        bool snow = temp < 0, thunder = !snow && temp > 18 && Hash(place, n, 5) > 0.6;
        int clouds = (int)Math.Round(cloud * 100);
        (int number, string name) symbol = amount == 0 ? (clouds < 11 ? (800, "clear sky") : clouds < 25 ? (801, "few clouds")
                : clouds < 51 ? (802, "scattered clouds") : clouds < 85 ? (803, "broken clouds") : (804, "overcast clouds"))
            : snow ? (amount < 3 ? (600, "light snow") : amount < 10 ? (601, "snow") : (602, "heavy snow"))
            : thunder ? (amount < 3 ? (200, "thunderstorm with light rain") : amount < 10 ? (201, "thunderstorm with rain") : (202, "thunderstorm with heavy rain"))
            : amount < 3 ? (500, "light rain") : amount < 10 ? (501, "moderate rain") : (502, "heavy intensity rain");
        int deg = (int)(Smooth(place, n, 8, 6) * 720 + Hash(place, n, 7) * 30) % 360;
        double mps = 1 + Smooth(place, n, 8, 8) * 7 + cloud * 3 + Hash(place, n, 9) * 1.5;
        var precipitation = new XElement("precipitation");
        if (amount > 0) precipitation.Add(new XAttribute("value", F(amount)), new XAttribute("type", snow ? "snow" : "rain"));
        // Each time element carries only from, without the to attribute of the real service, and
        // symbol lacks the real service's icon attribute.
        return new XElement("time", new XAttribute("from", t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
            new XElement("symbol", new XAttribute("number", symbol.number), new XAttribute("name", symbol.name)),
            precipitation,
            new XElement("windDirection", new XAttribute("code", Codes[(int)Math.Round(deg / 22.5) % 16])),
            new XElement("windSpeed", new XAttribute("mps", F(mps))),
            new XElement("temperature", new XAttribute("value", F(temp))),
            new XElement("pressure", new XAttribute("value", F(1013 + (0.45 - cloud) * 30 + (Hash(place, n, 12) - 0.5) * 4))),
            new XElement("humidity", new XAttribute("value", Math.Min(100, (int)(35 + cloud * 55 + Hash(place, n, 13) * 10)))),
            new XElement("clouds", new XAttribute("all", clouds)));
    }

    // A value in 0..1 that drifts smoothly over `period` slots, fixed for a place and slot.
    static double Smooth(long place, long n, int period, int salt)
    {
        double a = Hash(place, n / period, salt), b = Hash(place, n / period + 1, salt), f = (double)(n % period) / period;
        return a + (b - a) * f * f * (3 - 2 * f);
    }

    // A fixed value in 0..1 for a place, slot and salt (splitmix64 finaliser).
    static double Hash(long place, long n, int salt)
    {
        ulong x = (ulong)place * 0x9E3779B97F4A7C15UL ^ (ulong)n * 0xBF58476D1CE4E5B9UL ^ (ulong)salt * 0x94D049BB133111EBUL;
        x = (x ^ (x >> 30)) * 0xBF58476D1CE4E5B9UL;
        x = (x ^ (x >> 27)) * 0x94D049BB133111EBUL;
        return ((x ^ (x >> 31)) >> 11) / 9007199254740992.0;
    }
}
