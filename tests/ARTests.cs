using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issues 9 and 20: finding a red packet with the map's red packet button and opening it in the AR view.</summary>
[Collection("game")]
public class ARTests
{
    [Fact]
    public void APlayerOpensAnotherPlayersPacketWithItsKeyword()
    {
        const string at = "--dev --lat 22.85 --lon 113.05";
        using var a = new Session(at);
        using var b = new Session(at);
        Bury(a);
        Open(b, true);
        b.Do("click PwdButton");
        b.Do("click ButtonGetRedBag");
        var won = Steps.Until(b, "Component RedBagSuccess");
        double amount = double.Parse(Regex.Match(won, "MoneyLabel \"(\\d+\\.\\d\\d)\"").Groups[1].Value, CultureInfo.InvariantCulture);
        Assert.InRange(amount, 0.01, 1.99);
        Assert.Contains($"TitleLabel \"{10 + amount:F2}\"", won);
        Assert.Contains($"MyMoney \"{10 + amount:F2}元\"", b.Do("click ButtonBack"));
        Assert.Contains("领取人数:1/2", a.Play("click ButtonSpace", "click historyButton"));
    }

    [Fact]
    public void WrongKeywordSecondFetchAndEmptiedPacketAreRefused()
    {
        const string at = "--dev --lat 22.95 --lon 113.15";
        using var a = new Session(at);
        using var b = new Session(at);
        using var c = new Session(at);
        Bury(a);
        Open(b, true);
        Assert.Contains("ErrorLabel \"口令不对哦\"", b.Do("click ButtonGetRedBag"));
        b.Do("click ButtonBack");
        Fetch(b);
        Assert.Contains("[LeiXing=4]", b.Do("tap RedpackFloor(Clone)"));   // the card asks whether it was fetched
        b.Do("click ButtonInfoCardClose");
        Assert.Contains("ErrorLabel \"你已经领过这个红包了\"", Fetch(b));
        Open(c, true);
        c.Do("click PwdButton");
        Fetch(a);   // the owner takes the last one
        Assert.Contains("ErrorLabel \"红包已经被领完了\"", c.Do("click ButtonGetRedBag"));
    }

    /// <summary>Issue 20: a level-3 player (ten tickets of others, through the server's API) buries a secret-keyword
    /// packet; the keyword typed into the native box is the one sent.</summary>
    [Fact]
    public void TheTypedSecretKeywordOpensThePacket()
    {
        string owner = HudTests.LevelThree(Server.NewPhone());
        HudTests.Call("GoRedpack/SetKlRedpack", owner, new { latitude = 22.75, longitude = 112.95, count = 1, total = 100, keyword = "secretword", encrypt = 0 });
        using var b = new Session("--dev --lat 22.75 --lon 112.95");
        Open(b, true);
        b.Play("click PwdButton", "type PwdInput secretword", "click ButtonGetRedBag");
        Assert.Contains("MoneyLabel \"1.00\"", Steps.Until(b, "Component RedBagSuccess"));
    }

    /// <summary>Issue 20: 256 m from a packet its card has no fetch button.</summary>
    [Fact]
    public void ACardOutOfRangeHasNoFetchButton()
    {
        using var a = new Session("--dev --lat 22.70 --lon 112.90");
        Bury(a);
        a.Do("gps 22.7023023 112.90");
        var card = a.Do("tap RedpackFloor(Clone)");
        Assert.Contains("RedBagInfoCard [LeiXing=3]", card);
        Assert.DoesNotContain("ButtonRedBagGet \"", card);
    }

    /// <summary>Issue 20: the packet of the sockpuppet 路过的考拉 near 天河书店 (data.json) opens through the sockpuppet
    /// calls and shows its owner's banner.</summary>
    [Fact]
    public void ASockpuppetPacketOpensThroughTheSockpuppetCalls()
    {
        int from = Server.Log.Length;
        using var s = new Session("--dev --lat 23.148 --lon 113.3208");
        Open(s, true);
        Assert.Matches("BannerLoader <http://[^>]+/avatar/ad-1.png>", s.Screen);
        foreach (var route in new[] { "GoRedpack/GetRedpackRandSeconds", "GoSockpuppet/CallSockpuppetAddFeed", "GoSockpuppet/CallSockpuppetFetch" })
            Assert.Contains("POST /" + route + " uid=", Server.Log.Substring(from));
    }

    /// <summary>A store's comment flies over its AR view.</summary>
    [Fact]
    public void AStoresCommentFliesOverItsARView()
    {
        HudTests.Call("GoFeed/AddFeed", HudTests.Account(Server.NewPhone()), new { id = 3, content = "面包真香" });
        using var s = new Session("--dev --lat 23.153 --lon 113.3195");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        Steps.Until(s, "StoreFloor");
        s.Play("tap StoreFloor(Clone)", "click ButtonRedBagGet");
        Steps.Until(s, "MiaoShu \"面包真香\"");
    }

    /// <summary>A new player buries 2.00 yuan as 2 packets with the keyword "koala".</summary>
    static void Bury(Session a)
    {
        Steps.NewPlayerToMap(a, Server.NewPhone(), true);
        Steps.Bury(a, "2.00");
    }

    /// <summary>The red packet button, then the koala locked and captured: the red packet page.</summary>
    static void Open(Session s, bool newPlayer = false)
    {
        if (newPlayer) Steps.NewPlayerToMap(s, Server.NewPhone());
        Steps.Until(s, "DescFloor");
        s.Play("click ButtonRedBag", "tap Koala", "tap Koala");
        Steps.Until(s, "Component RedBagPage");
    }

    /// <summary>Opens the packet, fills the keyword with the keyword button and fetches; back to the map.</summary>
    static string Fetch(Session s)
    {
        Open(s);
        var screen = s.Play("click PwdButton", "click ButtonGetRedBag");
        s.Do("click ButtonBack");
        return screen;
    }
}
