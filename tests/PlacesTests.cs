using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue 8: the places on the map and opening them.</summary>
[Collection("game")]
public class PlacesTests
{
    static int Places(Session s) => Regex.Matches(s.Screen, @"Panel Place\(Clone\)").Count;

    [Fact]
    public void APlayerNearAPacketAndAMessageSeesOnePlaceOpensItAndLosesItFarAway()
    {
        const string spot = "--dev --lat 23.0871 --lon 113.3017";
        using var a = new Session(spot);
        using var b = new Session(spot);
        string owner = Server.NewPhone();
        Steps.NewPlayerToMap(a, owner);
        Steps.Bury(a, "1.00");
        a.Play("click ButtonComments", "type DescLabel 这里埋了红包", "click ButtonPost");

        Steps.NewPlayerToMap(b, Server.NewPhone());
        Steps.Until(b, "DescFloor \"2层楼\"");
        Assert.Equal(1, Places(b));

        // B's message joins the place that A's own pins drew: one more floor on both maps.
        b.Play("click ButtonComments", "type DescLabel 我也来了", "click ButtonPost");
        Steps.Until(b, "DescFloor \"3层楼\"");
        a.Do("drag 10 0");   // A's map drags after A's post
        Steps.Until(a, "DescFloor \"3层楼\"");
        Assert.Contains("tap: RedpackFloor(Clone), MsgFloor(Clone)#1, MsgFloor(Clone)#2, Figure", a.Screen);
        Steps.Until(a, "MiaoShu \"我也来了\"");   // B's post floats over the marker
        Assert.DoesNotContain("Exception", a.Log);

        var list = b.Do("tap RedpackFloor(Clone)");
        Assert.Contains("FloorSum \"一共有3层楼\"", list);
        Assert.Contains("DingTitle \"这里埋了红包\"", list);
        Assert.Contains("Radio RedBagListItem \"k", list);
        Assert.DoesNotContain("LastItem", list);   // the fixed floor 1 only for six or more

        var card = b.Do("pick RedBagList 2");
        Assert.Contains("RedBagInfoCard [LeiXing=0]", card);
        Assert.Contains("NameLabel \"考拉" + owner.Substring(7) + "\"", card);

        b.Play("click RedBagInfoCard/ButtonInfoCardClose", "click RedBagInfoList/ButtonInfoCardClose", "gps 23.2 113.3", "wait 2");
        Assert.Equal(0, Places(b));
        Assert.DoesNotContain("RedpackFloor", b.Screen);
    }

    /// <summary>Three packets at a place in the southern hemisphere (a negative place Id) stand as one place.</summary>
    [Fact]
    public void APlaceInTheSouthernHemisphereStands()
    {
        string owner = HudTests.Account(Server.NewPhone());
        for (int i = 0; i < 3; i++)
            HudTests.Bury(owner, -33.86, 151.2, 1, 100);
        using var s = new Session("--dev --lat -33.86 --lon 151.2");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        Steps.Until(s, "DescFloor \"3层楼\"");
    }

    /// <summary>The store and its item pack come in two lists and stand as one place; a drag far away takes
    /// the place out of the list and its marker off the map.</summary>
    [Fact]
    public void PointsGroupByPlaceAndAPlaceLeavingTheListLosesItsMarker()
    {
        using var s = new Session("--dev --lat 40.7842 --lon -73.9655");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        Steps.Until(s, "DescFloor \"2层楼\"");
        Assert.Equal(1, Places(s));
        var list = s.Do("tap StoreFloor(Clone)");
        Assert.Contains("FloorSum \"一共有2层楼\"", list);
        Assert.Contains("\"Central Park West, New York\"", list);
        Assert.Contains("\"我是一个大红包!\"", list);   // the item pack

        s.Play("click RedBagInfoList/ButtonInfoCardClose", "drag 3000 0", "wait 2");
        Assert.Equal(0, Places(s));
        Assert.DoesNotContain("StoreFloor", s.Screen);
    }
}
