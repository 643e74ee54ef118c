/// <summary>
/// A WGS-84 point (latitude and longitude in degrees), as used by the requests that carry a location.
/// </summary>
public class GPS
{
    public double wgLat;
    public double wgLon;

    public GPS(double wgLat, double wgLon)
    {
        this.wgLat = wgLat;
        this.wgLon = wgLon;
    }
}
