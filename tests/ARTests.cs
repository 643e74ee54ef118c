using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue 9: finding a red packet with the map's red packet button and opening it in the AR view.</summary>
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
