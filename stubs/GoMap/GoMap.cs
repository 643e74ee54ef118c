// Stand-in for the GO Map asset (GoMap), not the real library: the map component, the location manager
// (position from Input.location, origin and location events, simulated GPS from map drags), the avatar
// that follows the location, and the global Coordinates with a flat projection around the map origin.
// Only the members the game's scripts use, plus the project's own additions to those classes.
using System;
using UnityEngine;

/// <summary>A geographic position; world positions are a flat projection around the map origin
/// (x east, z north, in metres).</summary>
public class Coordinates
{
    const double MetresPerDegree = 111319.49;

    /// <summary>The map origin (world position 0,0,0); set by the LocationManager on its first fix.</summary>
    public static Coordinates worldOrigin;

    public double latitude;
    public double longitude;
    public double altitude;

    public Coordinates(double lat, double lon)
    {
        latitude = lat;
        longitude = lon;
    }

    public Coordinates(double lat, double lon, double alt) : this(lat, lon)
    {
        altitude = alt;
    }

    /// <summary>World position of this point; y is the given height.</summary>
    public Vector3 convertCoordinateToVector(float y)
    {
        Coordinates o = worldOrigin ?? new Coordinates(0, 0);
        double x = (longitude - o.longitude) * MetresPerDegree * Math.Cos(o.latitude * Math.PI / 180);
        double z = (latitude - o.latitude) * MetresPerDegree;
        return new Vector3((float)x, y, (float)z);
    }

    /// <summary>The point at a world position (y ignored).</summary>
    public static Coordinates convertVectorToCoordinates(Vector3 position)
    {
        Coordinates o = worldOrigin ?? new Coordinates(0, 0);
        double lat = o.latitude + position.z / MetresPerDegree;
        double cos = Math.Cos(o.latitude * Math.PI / 180);
        double lon = o.longitude + (cos > 1e-9 ? position.x / (MetresPerDegree * cos) : 0);
        return new Coordinates(lat, lon, 0);
    }

    public override string ToString()
    {
        return string.Format("{0:F6},{1:F6}", latitude, longitude);
    }
}

namespace GoMap
{
    /// <summary>The map; the scripts only reach its location manager.</summary>
    public class GOMap : MonoBehaviour
    {
        public LocationManager locationManager;

        void Awake()
        {
            if (locationManager == null)
                locationManager = GetComponent<LocationManager>();
        }
    }

    /// <summary>Follows Input.location. The first fix sets the map origin (onOriginSet); every later change
    /// of position fires onLocationChanged. A map drag can move the position (SimulateGPS).</summary>
    public class LocationManager : MonoBehaviour
    {
        public float desiredAccuracy = 50;
        public float updateDistance = 0.1f;

        /// <summary>The current position, null before the first fix.</summary>
        public Coordinates currentLocation;
        /// <summary>The position before the last change (the scripts also seed it before a drag).</summary>
        public Coordinates LastLocation;
        /// <summary>The latest drag offset reported by the map drag.</summary>
        public Vector3 delta;

        public event Action<Coordinates> onOriginSet;
        public event Action<Coordinates> onLocationChanged;

        double gpsLat = double.NaN, gpsLon = double.NaN;

        void Start()
        {
            Input.location.Start(desiredAccuracy, updateDistance);
        }

        void Update()
        {
            if (Input.location.status != LocationServiceStatus.Running)
                return;
            LocationInfo data = Input.location.lastData;
            // Only a new fix from the location service counts, so a simulated position holds until the GPS moves.
            if (data.latitude == gpsLat && data.longitude == gpsLon)
                return;
            gpsLat = data.latitude;
            gpsLon = data.longitude;
            var fix = new Coordinates(gpsLat, gpsLon, data.altitude);
            if (Coordinates.worldOrigin == null || currentLocation == null)
            {
                Coordinates.worldOrigin = fix;
                currentLocation = fix;
                if (onOriginSet != null)
                    onOriginSet(fix);
            }
            else
            {
                SetLocation(fix);
            }
        }

        /// <summary>Moves the position to a world position of the map (the dragged map centre).</summary>
        public void SimulateGPS(Vector3 position)
        {
            SetLocation(Coordinates.convertVectorToCoordinates(position));
            delta = Vector3.zero;
        }

        void SetLocation(Coordinates location)
        {
            LastLocation = currentLocation;
            currentLocation = location;
            if (onLocationChanged != null)
                onLocationChanged(location);
        }
    }

    /// <summary>The player's avatar: its object follows the current location until RemoveEvent.</summary>
    public class MoveAvatar : MonoBehaviour
    {
        public static MoveAvatar Instance;

        public LocationManager locationManager;
        public GameObject avatarFigure;

        bool listening;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            if (locationManager == null)
                locationManager = FindObjectOfType<LocationManager>();
            if (locationManager == null)
                return;
            locationManager.onOriginSet += Follow;
            locationManager.onLocationChanged += Follow;
            listening = true;
            if (locationManager.currentLocation != null)
                Follow(locationManager.currentLocation);
        }

        /// <summary>Stops following the location (the map is being dragged).</summary>
        public void RemoveEvent()
        {
            if (!listening)
                return;
            locationManager.onOriginSet -= Follow;
            locationManager.onLocationChanged -= Follow;
            listening = false;
        }

        void OnDestroy()
        {
            RemoveEvent();
            if (Instance == this)
                Instance = null;
        }

        void Follow(Coordinates location)
        {
            Vector3 p = location.convertCoordinateToVector(0f);
            transform.position = new Vector3(p.x, transform.position.y, p.z);
        }
    }
}
