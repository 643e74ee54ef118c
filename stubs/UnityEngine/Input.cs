// Stand-in for Unity's engine API (Input, KeyCode, Touch, LocationService, Compass). Not Unity: the host feeds it
// (SimulateKeyDown, LocationService.SetLocation, Compass.trueHeading); there is no touch screen or mouse.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static LocationService location { get; } = new LocationService();
        public static Compass compass { get; } = new Compass();
        public static Touch[] touches => new Touch[0];
        public static int touchCount => 0;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => false;

        /// <summary>Stand-in: GetKeyDown(key) answers true during the next frame only.</summary>
        public static void SimulateKeyDown(KeyCode key) { lock (next) next.Add(key); }

        internal static void NextFrame()
        {
            down.Clear();
            lock (next) { down.UnionWith(next); next.Clear(); }
        }
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public float altitude { get; internal set; }
    }

    public class LocationService
    {
        bool hasFix;
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData { get; private set; }

        public void Start() => status = hasFix ? LocationServiceStatus.Running : LocationServiceStatus.Initializing;
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters) => Start();
        public void Stop() => status = LocationServiceStatus.Stopped;

        /// <summary>Stand-in: the device's position; the service runs once Start was called.</summary>
        public void SetLocation(double latitude, double longitude)
        {
            hasFix = true;
            lastData = new LocationInfo { latitude = (float)latitude, longitude = (float)longitude };
            if (status == LocationServiceStatus.Initializing) status = LocationServiceStatus.Running;
        }
    }

    public class Compass
    {
        public bool enabled { get; set; }
        /// <summary>Degrees from true north; set by the host.</summary>
        public float trueHeading { get; set; }
    }
}
