// Replaces the program's remote services on this machine: the forecast and city search service
// (api.openweathermap.org) and the place-name service (api.geonames.org) behind an HTTP proxy,
// and the feedback mail server (smtp.inbox.ru). Runs until killed.
using System.Reflection;

string dir = typeof(City).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
string data = Path.Combine(dir, "data");
var cert = SmtpServer.Certificate(data);
if (args.Contains("--make-cert"))
{
    Console.WriteLine(Path.Combine(data, SmtpServer.Host + ".crt"));
    return;
}
int Port(string name, int port) => int.TryParse(Environment.GetEnvironmentVariable(name), out var p) ? p : port;
City.Load(Path.Combine(dir, "cities.csv"));
var http = HttpProxy.Start(Port("AW_SERVICES_PORT", 8765));
Console.WriteLine("http proxy on " + http.LocalEndpoint);
var smtp = new SmtpServer(cert, Environment.GetEnvironmentVariable("AW_MAIL_DIR") ?? Path.Combine(data, "mail")).Start(Port("AW_SMTP_PORT", 587));
Console.WriteLine("smtp on " + smtp.LocalEndpoint);
Thread.Sleep(Timeout.Infinite);
