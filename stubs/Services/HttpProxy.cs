// Replaces api.openweathermap.org (city search, forecast) and api.geonames.org (nearby place):
// a loopback HTTP proxy that answers requests for those hosts itself; other hosts get 404.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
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

    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            string request = reader.ReadLine(), host = "", line;
            if (request == null) return;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
            var target = request.Split(' ')[1];
            (int status, string type, string body) reply;
            try { reply = Answer(new Uri(target.StartsWith('/') ? "http://" + host + target : target)); }
            catch (Exception ex) { reply = (400, "application/json", JsonSerializer.Serialize(new { cod = "400", message = ex.Message })); }
            Console.WriteLine(request + " -> " + reply.status);
            var bytes = Encoding.UTF8.GetBytes(reply.body);
            stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {reply.status} {(HttpStatusCode)reply.status}\r\n" +
                $"Content-Type: {reply.type}; charset=utf-8\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
            stream.Write(bytes);
        }
    }

    static (int, string, string) Answer(Uri uri)
    {
        var q = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
            .ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "", StringComparer.OrdinalIgnoreCase);
        double Num(string key) => double.Parse(q[key], CultureInfo.InvariantCulture);
        var badKey = (401, "application/json", "{\"cod\":401,\"message\":\"Invalid API key\"}");
        switch (uri.Host.ToLowerInvariant() + uri.AbsolutePath)
        {
            case "api.openweathermap.org/data/2.5/find":
                if (string.IsNullOrEmpty(q.GetValueOrDefault("APPID"))) return badKey;
                var cities = City.StartingWith(q["q"]);
                return (200, "application/xml", Forecast.Declaration + new XElement("cities", new XElement("count", cities.Count),
                    new XElement("list", cities.Select(c => new XElement("item", new XElement("city", new XAttribute("id", c.Id), new XAttribute("name", c.Name),
                        new XElement("coord", new XAttribute("lon", Forecast.F(c.Lon)), new XAttribute("lat", Forecast.F(c.Lat))),
                        new XElement("country", c.Country)))))));
            case "api.openweathermap.org/data/2.5/forecast":
                if (string.IsNullOrEmpty(q.GetValueOrDefault("APPID"))) return badKey;
                return (200, "application/xml", Forecast.Xml(Num("lat"), Num("lon"), int.Parse(q.GetValueOrDefault("cnt", "40")), DateTime.UtcNow));
            case "api.geonames.org/findNearbyJSON":
                var near = City.Nearest(Num("lat"), Num("lng"));
                return (200, "application/json", JsonSerializer.Serialize(new { geonames = new[] {
                    new { name = near.Name, countryCode = near.Country, adminName1 = near.Region, lat = Forecast.F(near.Lat), lng = Forecast.F(near.Lon) } } }));
        }
        return (404, "text/plain", "not found");
    }
}
