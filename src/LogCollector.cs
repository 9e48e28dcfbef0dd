using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Collects the session's log lines (sent with feedback) and passes them on to Debug.
/// </summary>
public static class LogCollector
{
    private static readonly StringBuilder _log = new StringBuilder();

    public static string FullLog
    {
        get { return _log.ToString(); }
    }

    public static void LogMessage(string message)
    {
        _log.AppendLine(message);
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        _log.AppendLine("Error: " + message);
        Debug.LogWarning(message);
    }

    public static void LogException(Exception exception)
    {
        _log.AppendLine("Exception: " + exception);
        Debug.LogWarning(exception.ToString());
    }
}
