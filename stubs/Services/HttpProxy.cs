// Replaces api.openweathermap.org (city search, forecast) and api.geonames.org (nearby place):
// a loopback HTTP proxy that answers requests for those hosts itself; other hosts get 404.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Web;
using System.Xml.Linq;

public static class HttpProxy
{
    public static TcpListener Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(async () => { while (true) { var c = await listener.AcceptTcpClientAsync(); _ = Task.Run(() => Serve(c)); } });
        return listener;
    }

    // Through a proxy the request line holds the whole URL; the headers are read and ignored.
    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var uri = new Uri(reader.ReadLine().Split(' ')[1]);
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var (status, body) = Answer(uri);
            var bytes = Encoding.UTF8.GetBytes(body);
            stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {(HttpStatusCode)status}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
            stream.Write(bytes);
        }
    }

    static (int, string) Answer(Uri uri)
    {
        var q = HttpUtility.ParseQueryString(uri.Query);
        double Num(string key) => double.Parse(q[key], CultureInfo.InvariantCulture);
        if (uri.Host == "api.openweathermap.org" && q["APPID"] == null) return (401, "Invalid API key");
        switch (uri.Host + uri.AbsolutePath)
        {
            // This case and the next always answer in XML, whatever mode says; the real service
            // answers in JSON unless mode=xml is asked for.
            case "api.openweathermap.org/data/2.5/find":
                return (200, new XElement("cities", City.StartingWith(q["q"]).Select(c => new XElement("city",
                    new XAttribute("id", c.Id), new XAttribute("name", c.Name), new XElement("country", c.Country),
                    new XElement("coord", new XAttribute("lat", Forecast.F(c.Lat)), new XAttribute("lon", Forecast.F(c.Lon)))))).ToString());
            case "api.openweathermap.org/data/2.5/forecast":
                return (200, Forecast.Xml(Num("lat"), Num("lon"), int.Parse(q["cnt"])));
            // No username argument is needed here, whereas api.geonames.org refuses calls without
            // one.
            case "api.geonames.org/findNearbyJSON":
                var near = City.Nearest(Num("lat"), Num("lng"));
                return (200, JsonSerializer.Serialize(new { geonames = new[] { new { name = near.Name, countryCode = near.Country, adminName1 = near.Region } } }));
        }
        return (404, "not found");
    }
}
