using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The engine stand-in holds one scene per process, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests run as a device on UTC, whatever the machine's time zone: the provider gives the sun's
/// times in the device clock's offset from UTC, and the forecast's slots are in UTC. Both .NET's
/// clock and the native one (which checks the mail server's certificate) are set.
/// </summary>
internal static class DeviceOnUtc
{
    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    [DllImport("libc")]
    private static extern void tzset();

    [ModuleInitializer]
    internal static void SetTimeZone()
    {
        // Changing the native environment races with threads that read it, so a machine already
        // on UTC keeps it untouched.
        if (TimeZoneInfo.Local.HasSameRules(TimeZoneInfo.Utc))
        {
            return;
        }
        Environment.SetEnvironmentVariable("TZ", "UTC");
        setenv("TZ", "UTC", 1);
        tzset();
        TimeZoneInfo.ClearCachedData();
    }
}
