using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The replacement servers, started once for the tests on loopback, with the proxy pointed at them.</summary>
public sealed class Servers : IDisposable
{
    public readonly string MailDir = Path.Combine(Path.GetTempPath(), "aw-mail-" + Guid.NewGuid());
    public TcpListener Http;
    private readonly TcpListener _smtp;

    public Servers()
    {
        string dir = typeof(City).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ProjectDir").Value;
        City.Load(Path.Combine(dir, "cities.csv"));
        Http = HttpProxy.Start(0);
        HttpClient.DefaultProxy = new WebProxy("http://" + Http.LocalEndpoint);
        _smtp = new SmtpServer(SmtpServer.Certificate(Path.Combine(dir, "data")), MailDir).Start(587);
    }

    public void Dispose()
    {
        Http.Stop();
        _smtp.Stop();
    }
}

[CollectionDefinition("player")]
public class PlayerCollection : ICollectionFixture<Servers> { }

/// <summary>One run of the player over a data folder that a restart keeps.</summary>
public sealed class Play : IDisposable
{
    public readonly string DataPath;
    public Session Session;

    public Play(string dataPath = null)
    {
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "aw-test-" + Guid.NewGuid());
        Start();
    }

    private void Start()
    {
        // A new player process starts with the program's static caches empty.
        typeof(ApplicationSettings).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ResourcesManager.Layouts = null;
        Analytics.Flurry.LoggedEvents.Clear();
        Session = new Session(DataPath);
        Run(0.2f);
    }

    public void Restart()
    {
        Start();
    }

    public static LocationData London => new LocationData { Name = "London", Country = "United Kingdom", Latitude = 51.5074f, Longitude = -0.1278f };

    /// <summary>A first run that chose a place and got its forecast.</summary>
    public static Play WithForecast()
    {
        var play = new Play();
        MonoSingleton<UserSettings>.Instance.SaveLocation(London);
        play.Restart();
        Assert.True(play.RunUntil(() => play.Shown("MainTemperatureText")?.Length > 0));
        return play;
    }

    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1 / 30f) Session.Step(1 / 30f);
    }

    /// <summary>Runs frames, with the servers answering in real time, until the condition holds.</summary>
    public bool RunUntil(Func<bool> condition, float seconds = 10)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            Session.Step(1 / 30f);
            if (condition()) return true;
            Thread.Sleep(5);
        }
        return false;
    }

    public void Do(string line)
    {
        Assert.Null(Session.Apply(line));
        Run(0.5f);
    }

    public string Shown(string name) => Session.Shown(name);

    public void Dispose()
    {
        PlayerHost.Reset(Path.Combine(Path.GetTempPath(), "aw-test-idle"));
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
    }
}
