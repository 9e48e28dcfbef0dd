/*
 * Collects log messages into one static string, each ending in CRLF.
 */
using UnityEngine;


public class Loger : MonoBehaviour
{
    static string _msg;
    public static void AddToLog(string msg)
    {
        _msg = _msg + msg + "\r\n";
    }

    public static string GetLog()
    {
        return _msg;
    }
}
