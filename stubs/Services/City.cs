// Replaces the city database of the forecast and place-name services: the table in cities.csv.
using System.Globalization;

public record City(int Id, string Name, string Country, double Lat, double Lon, string Region)
{
    public static List<City> All = new();

    public static void Load(string path)
    {
        foreach (var f in File.ReadLines(path).Skip(1).Select(l => l.Split(',')))
            All.Add(new City(int.Parse(f[0]), f[1], f[2], double.Parse(f[3], CultureInfo.InvariantCulture),
                double.Parse(f[4], CultureInfo.InvariantCulture), f[5]));
    }

    public static IEnumerable<City> StartingWith(string name) =>
        All.Where(c => c.Name.StartsWith(name.Replace('_', ' '), StringComparison.OrdinalIgnoreCase));

    public static City Nearest(double lat, double lon) => All.MinBy(c => Distance(lat, lon, c.Lat, c.Lon));

    // Great-circle angle between two points (haversine), in radians.
    static double Distance(double lat1, double lon1, double lat2, double lon2)
    {
        double r = Math.PI / 180, a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2)
            + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((lon2 - lon1) * r / 2), 2);
        return 2 * Math.Asin(Math.Sqrt(a));
    }
}
