using Xunit;

/// <summary>Issue 10: burying a red packet from the map's bury page.</summary>
[Collection("game")]
public class BuryTests
{
    [Fact]
    public void ABuriedPacketIsOnTheMapAtOnceAndInAnotherPlayersList()
    {
        const string at = "--dev --lat 22.80 --lon 113.00";
        using var a = new Session(at);
        using var b = new Session(at);
        Steps.NewPlayerToMap(a, Server.NewPhone());
        var page = a.Do("click ButtonBury");
        Assert.Contains("TitleLabel \"10.00\"", page);
        Assert.DoesNotContain("SelectBox", page);   // level 1 may not bury keyword packets
        Assert.Matches("Input KouLing \\((恭喜发财|考拉快跑|大吉大利|万事如意|好运连连)\\)", page);
        var map = a.Play("type GeShu 2", "type ZongE 1.00", "type KouLing koala", "click BuryButton");
        Assert.Contains("tip: 埋红包成功", map);
        Assert.Contains("MyMoney \"9.00元\"", map);
        Assert.Contains("DescFloor \"1层楼\"", map);
        Assert.Contains("Button sharebtmai", map);
        Assert.Contains("埋红包动作", a.Log);   // the role plays its bury animation
        // The second player signs in only after the bury, and Steps.Until waits until its map also
        // shows the floor, so the packet came from the server and not from the first client's own
        // state.
        Steps.NewPlayerToMap(b, Server.NewPhone());
        Steps.Until(b, "DescFloor \"1层楼\"");
    }

    [Fact]
    public void BadAmountLongKeywordAndMoreThanTheBalanceAreRefused()
    {
        using var s = new Session("--dev");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        s.Play("click ButtonBury", "type GeShu 1", "type ZongE abc");
        Assert.Contains("tip: 金额格式有误", s.Do("click BuryButton"));
        s.Play("type ZongE 1", "type KouLing 123456789012345");
        Assert.Contains("tip: 请输入字数小于14的红包口令", s.Do("click BuryButton"));
        // 10.01 is one cent over the new player's 10.00 balance.
        s.Play("type KouLing koala", "type ZongE 10.01");
        Assert.Contains("tip: 余额不足", s.Do("click BuryButton"));
        // 0.01 split over 2 packets gives 0.005 each, under the 0.01 minimum per packet.
        s.Play("type GeShu 2", "type ZongE 0.01");
        Assert.Contains("tip: 单个红包的币值不能小于0.01个元", s.Do("click BuryButton"));
        // None of the refused attempts took any money.
        Assert.Contains("MyMoney \"10.00元\"", s.Screen);
        s.Play("type GeShu x", "type ZongE 1");
        Assert.Contains("tip: 个数格式有误", s.Do("click BuryButton"));
        // A refused count is turned down on the page before any request starts.
        Assert.DoesNotContain("LoadingPage", s.Screen);
        s.Play("type GeShu 1", "type ZongE 0.29");   // 0.29 * 100 falls just under 29 in floating point
        // 10.00 - 0.29 = 9.71 only if the amount becomes 29 cents; truncating the product would
        // give 28 cents and a 9.72 balance.
        Assert.Contains("MyMoney \"9.71元\"", s.Do("click BuryButton"));
    }

    /// <summary>A level-3 player ticks the keyword box and closes the page: reopened, the page starts unticked, as
    /// an ordinary packet.</summary>
    [Fact]
    public void TheKeywordBoxStartsAsItShowsOnEachOpening()
    {
        string phone = Server.NewPhone();
        // The returned token is not needed; the account now exists, so the session signs in with
        // the phone as a returning player.
        HudTests.LevelThree(phone);
        using var s = new Session("--dev --lat 22.65 --lon 112.85");
        Steps.ReturningToMap(s, phone);
        s.Play("click ButtonBury", "click SelectBox", "click RedBagCloseButton", "click ButtonBury");
        s.Play("type GeShu 1", "type ZongE 1", "type KouLing koala", "click BuryButton");
        // HudTests.Bury sends encrypt 1 for ordinary packets and ARTests sends 0 for a secret
        // keyword, so a 1 here shows the tick from the first opening did not carry over.
        Assert.Matches("SetKlRedpack\\] -> \\{[^\\n]*\"encrypt\":1[,}]", s.Log);
    }
}
