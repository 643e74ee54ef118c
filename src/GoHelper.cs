using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using com.ootii.Messages;
using FairyGUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Geography, time, share and observer helpers; also home of the extension methods on int and string.
/// </summary>
public static class GoHelper
{
    private const double EarthRadius = 6378137;

    private static readonly HttpClient placeClient = new HttpClient();
    private static bool placeRequesting;
    private static JObject setting;

    /// <summary>
    /// The player's position (WGS-84): the office location when chosen on the start page, else the map's
    /// current location, else the device's last fix.
    /// </summary>
    public static GPS MyBaiduLocation
    {
        get
        {
            if (Global.IsUseOffice && Global.OfficeLocation != null)
                return new GPS(Global.OfficeLocation.latitude, Global.OfficeLocation.longitude);
            if (Global.LocationManager != null && Global.LocationManager.currentLocation != null)
                return new GPS(Global.LocationManager.currentLocation.latitude,
                    Global.LocationManager.currentLocation.longitude);
            var data = Input.location.lastData;
            return new GPS(data.latitude, data.longitude);
        }
    }

    /// <summary>Metres from the player to a point. Note the (longitude, latitude) order.</summary>
    public static double DistanceFromMe(double longitude, double latitude)
    {
        var me = MyBaiduLocation;
        return Distance(me.wgLat, me.wgLon, latitude, longitude);
    }

    /// <summary>Metres between a place and a point given as (longitude, latitude).</summary>
    public static double DistanceBetweenPlaces(Coordinates from, double longitude, double latitude)
    {
        return Distance(from.latitude, from.longitude, latitude, longitude);
    }

    /// <summary>Great-circle (haversine) distance in metres.</summary>
    private static double Distance(double lat1, double lon1, double lat2, double lon2)
    {
        double rad = Math.PI / 180;
        double dLat = (lat2 - lat1) * rad;
        double dLon = (lon2 - lon1) * rad;
        double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                   Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
    }

    /// <summary>
    /// Style of a map tower: 1 when it holds something within the player's exploring distance, else 0.
    /// </summary>
    public static int MapTipSelectIndex(double latitude, double longitude, int gainedNum)
    {
        if (gainedNum <= 0 || Global.MyVipData == null)
            return 0;
        return DistanceFromMe(longitude, latitude) < Global.MyVipData.redpack_distance ? 1 : 0;
    }

    /// <summary>
    /// The web page a share opens: the place, the kind of share (1 discovery, 2 a red packet, 3 a bury) and
    /// the sharer, on the game server's address.
    /// </summary>
    public static string GetShareUrl(double latitude, double longitude, int type, string address, string id = null)
    {
        var url = string.Format(CultureInfo.InvariantCulture, "{0}/share?type={1}&lat={2:F6}&lng={3:F6}&address={4}",
            Setting("server").TrimEnd('/'), type, latitude, longitude, Uri.EscapeDataString(address ?? string.Empty));
        if (!string.IsNullOrEmpty(id))
            url += "&id=" + Uri.EscapeDataString(id);
        if (Global.currentUserInfo != null)
            url += "&uid=" + Global.currentUserInfo.uid;
        return url;
    }

    /// <summary>Unix seconds as local "yyyy-MM-dd HH:mm:ss".</summary>
    public static string GetFullDateTimeString(this int unixTime)
    {
        return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>Unix seconds of a time.</summary>
    public static long ConvertDateTimeInt(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    /// <summary>
    /// Looks up the address of the player's position (reverse-geocoding service "placeService" of
    /// server.json) into Global.CurrentAddress and the map HUD's location label. One lookup at a time.
    /// </summary>
    public static void RefreshBaiduPlaceInfo()
    {
        if (placeRequesting)
            return;
        var me = MyBaiduLocation;
        var url = string.Format(CultureInfo.InvariantCulture, "{0}?location={1:F6},{2:F6}",
            Setting("placeService"), me.wgLat, me.wgLon);
        placeRequesting = true;
        placeClient.GetStringAsync(url).ContinueWith(task =>
        {
            BaiduPlaceInfo info = null;
            try
            {
                info = JsonConvert.DeserializeObject<BaiduPlaceInfo>(task.Result);
            }
            catch (Exception e)
            {
                EngineLoop.Post(() => Debug.LogWarning("place lookup failed: " + e.GetBaseException().Message));
            }

            EngineLoop.Post(() =>
            {
                placeRequesting = false;
                if (info == null || info.status != 0 || info.result == null)
                    return;
                Global.CurrentAddress = info.result.formatted_address;
                if (MapPage.GameHud != null)
                    MapPage.MapHud.m_Location.text = Global.CurrentAddress;
            });
        });
    }

    /// <summary>Registers the listener; with an owner page it is removed when the page leaves the stage.</summary>
    public static void RegisterObserveListener(ObserveType type, Action action, GObject owner = null)
    {
        MessageHandler handler = message => action();
        MessageDispatcher.AddListener(type.ToString(), handler);
        if (owner != null)
            owner.onRemovedFromStage.Add(() => MessageDispatcher.RemoveListener(type.ToString(), handler));
    }

    /// <summary>Registers the listener and runs it once at once, so a page shows the current data.</summary>
    public static void RegisterObserveListenerAndRun(ObserveType type, Action action, GObject owner = null)
    {
        RegisterObserveListener(type, action, owner);
        action();
    }

    public static bool IsNullOrEmpty(this string s)
    {
        return string.IsNullOrEmpty(s);
    }

    private static string Setting(string key)
    {
        if (setting == null)
            setting = JObject.Parse(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "server.json")));
        return (string)setting[key];
    }
}
