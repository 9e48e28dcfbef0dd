// The start: stands in for the Unity player. It loads the main scene, runs the player loop in
// real time, takes touches and keys from standard input and prints what the screen shows.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string dataPath = Environment.GetEnvironmentVariable("AW_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".animatedweather");
        var session = new Session(dataPath);

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!PlayerHost.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            session.Step((float)(now - last));
            last = now;
            foreach (var shown in session.ChangedLines()) Console.WriteLine(shown);
            if (now >= waitUntil)
            {
                if (lines.TryTake(out var command))
                {
                    var parts = command.Trim().Split(' ', 2);
                    if (parts[0] == "wait" && parts.Length > 1) waitUntil = now + double.Parse(parts[1]);
                    else if (parts[0] == "quit") break;
                    else if (parts[0].Length > 0) { var answer = session.Apply(command); if (answer != null) Console.WriteLine(answer); }
                }
                else if (lines.IsCompleted) break;
            }
            Thread.Sleep(30);
        }
        return 0;
    }
}
