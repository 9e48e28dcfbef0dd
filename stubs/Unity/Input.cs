// Stands in for Unity: Input (keys pressed by the host, mouse, the device's location service).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return = 13, Escape = 27, R = 114, KeypadEnter = 271, Menu = 319 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static void Press(KeyCode key) => pending.Add(key);
        internal static void NextFrame() { down.Clear(); down.UnionWith(pending); pending.Clear(); }
        internal static void Reset() { pending.Clear(); down.Clear(); location = new LocationService(); }

        /// <summary>
        /// True only in the one frame after a press, as with Unity's anyKeyDown; Unity's anyKey
        /// stays true for as long as a key is held.
        /// </summary>
        public static bool anyKey => down.Count > 0;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// The pointer never moves or clicks here, unlike Unity, which reports the real mouse.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static LocationService location { get; private set; } = new LocationService();
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude, longitude;
    }

    // The device is a stand-in: AW_DEVICE_LOCATION="lat,lon" gives its fix; without it the service is off.
    public class LocationService
    {
        LocationServiceStatus _status;
        LocationInfo _last;
        int startFrame;
        static float[] Fix()
        {
            var s = Environment.GetEnvironmentVariable("AW_DEVICE_LOCATION")?.Split(',');
            if (s == null || s.Length != 2 || !float.TryParse(s[0], out var la)
                || !float.TryParse(s[1], out var lo)) return null;
            return new[] { la, lo };
        }
        public bool isEnabledByUser => Fix() != null;
        public void Start() { _status = LocationServiceStatus.Initializing; startFrame = Time.frameCount; }
        public void Stop() => _status = LocationServiceStatus.Stopped;
        public LocationServiceStatus status
        {
            get
            {
                if (_status == LocationServiceStatus.Initializing && Time.frameCount > startFrame)
                {
                    var f = Fix();
                    _status = f != null ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
                    if (f != null) _last = new LocationInfo { latitude = f[0], longitude = f[1] };
                }
                return _status;
            }
        }
        public LocationInfo lastData { get { _ = status; return _last; } }
    }
}
