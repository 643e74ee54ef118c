using System;

/// <summary>
/// Conversions between the coordinate systems used in China: WGS-84 (GPS), GCJ-02 (the national
/// offset system) and BD-09 (Baidu, GCJ-02 with a further offset). All methods take
/// (latitude, longitude) in degrees. Points outside China have no GCJ-02 offset.
/// </summary>
public static class PositionUtil
{
    // Krasovsky 1940 ellipsoid: semi-major axis and first eccentricity squared.
    private const double A = 6378245.0;
    private const double EE = 0.00669342162296594323;
    private const double XPi = Math.PI * 3000.0 / 180.0;

    /// <summary>
    /// Baidu BD-09 to WGS-84.
    /// </summary>
    public static GPS bd09_To_Gps84(double bdLat, double bdLon)
    {
        GPS gcj = bd09_To_Gcj02(bdLat, bdLon);
        return gcj_To_Gps84(gcj.wgLat, gcj.wgLon);
    }

    /// <summary>
    /// WGS-84 to Baidu BD-09.
    /// </summary>
    public static GPS gps84_To_Bd09(double lat, double lon)
    {
        GPS gcj = gps84_To_Gcj02(lat, lon);
        return gcj02_To_Bd09(gcj.wgLat, gcj.wgLon);
    }

    private static GPS gps84_To_Gcj02(double lat, double lon)
    {
        if (OutOfChina(lat, lon))
            return new GPS(lat, lon);
        double dLat = TransformLat(lon - 105.0, lat - 35.0);
        double dLon = TransformLon(lon - 105.0, lat - 35.0);
        double radLat = lat / 180.0 * Math.PI;
        double magic = Math.Sin(radLat);
        magic = 1 - EE * magic * magic;
        double sqrtMagic = Math.Sqrt(magic);
        dLat = (dLat * 180.0) / ((A * (1 - EE)) / (magic * sqrtMagic) * Math.PI);
        dLon = (dLon * 180.0) / (A / sqrtMagic * Math.Cos(radLat) * Math.PI);
        return new GPS(lat + dLat, lon + dLon);
    }

    /// <summary>
    /// GCJ-02 to WGS-84 by subtracting the offset found at the point itself (error below a few
    /// metres).
    /// </summary>
    private static GPS gcj_To_Gps84(double lat, double lon)
    {
        GPS shifted = gps84_To_Gcj02(lat, lon);
        return new GPS(lat * 2 - shifted.wgLat, lon * 2 - shifted.wgLon);
    }

    private static GPS gcj02_To_Bd09(double ggLat, double ggLon)
    {
        double x = ggLon, y = ggLat;
        double z = Math.Sqrt(x * x + y * y) + 0.00002 * Math.Sin(y * XPi);
        double theta = Math.Atan2(y, x) + 0.000003 * Math.Cos(x * XPi);
        return new GPS(z * Math.Sin(theta) + 0.006, z * Math.Cos(theta) + 0.0065);
    }

    private static GPS bd09_To_Gcj02(double bdLat, double bdLon)
    {
        double x = bdLon - 0.0065, y = bdLat - 0.006;
        double z = Math.Sqrt(x * x + y * y) - 0.00002 * Math.Sin(y * XPi);
        double theta = Math.Atan2(y, x) - 0.000003 * Math.Cos(x * XPi);
        return new GPS(z * Math.Sin(theta), z * Math.Cos(theta));
    }

    private static bool OutOfChina(double lat, double lon)
    {
        return lon < 72.004 || lon > 137.8347 || lat < 0.8293 || lat > 55.8271;
    }

    private static double TransformLat(double x, double y)
    {
        double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
        ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
        ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
        ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
        return ret;
    }

    private static double TransformLon(double x, double y)
    {
        double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
        ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
        ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
        ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
        return ret;
    }
}
