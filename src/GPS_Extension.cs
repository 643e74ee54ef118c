using WelroTor.Request;

/// <summary>
/// Builds the request the nearby pack lists are asked with from a position.
/// </summary>
public static class GPS_Extension
{
    public static LocationRequest MakeLocationRequest(GPS location)
    {
        return new LocationRequest { latitude = location.wgLat, longitude = location.wgLon };
    }
}
