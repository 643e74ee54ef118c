using Xunit;

/// <summary>Issue 11: messages on the map, comments, danmaku and news.</summary>
[Collection("game")]
public class MessagesTests
{
    [Fact]
    public void AMessageStandsAtThePlaceAndACommentReachesTheDanmakuAndTheOwnersNews()
    {
        const string spot = "--dev --lat 23.0903 --lon 113.2471";
        using var a = new Session(spot);
        using var b = new Session(spot);
        string owner = Server.NewPhone(), other = Server.NewPhone();
        Steps.NewPlayerToMap(a, owner);
        Steps.Bury(a, "1.00");
        Steps.NewPlayerToMap(b, other);
        Steps.Until(b, "DescFloor \"1层楼\"");

        // A's message shows as a floor of the place B is looking at, after B's next refresh.
        a.Play("click ButtonComments", "type DescLabel 老地方见", "click ButtonPost");
        b.Do("wait 12");
        Steps.Until(b, "DescFloor \"2层楼\"");
        Assert.Contains("MsgFloor(Clone)", b.Screen);

        // B opens A's packet in the AR view and comments on it.
        b.Play("tap RedpackFloor(Clone)", "pick RedBagList 1", "click ButtonRedBagGet", "click ButtonText", "pick TagList 1");
        Assert.Contains("tip: 吐槽成功", b.Do("click SaveButton"));
        Steps.Until(b, "DiYiXing \"考拉" + other.Substring(7) + " ");

        var news = a.Play("click ButtonList", "wait 1");
        Assert.Contains("title \"考拉" + other.Substring(7) + "\"", news);
        Assert.Contains("description \"评论了你的红包：手气不错\"", news);
    }

    [Fact]
    public void AnEmptyMessageIsRefusedAndAMessageJoinsThePlaceOnceAsItsNextFloor()
    {
        using var s = new Session("--dev --lat 23.1104 --lon 113.2236");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        Steps.Bury(s, "1.00");
        Assert.Contains("tip: 不能不吐槽哟", s.Play("click ButtonComments", "click ButtonPost"));
        s.Play("type DescLabel 第二层", "click ButtonPost");
        Steps.Until(s, "DescFloor \"2层楼\"");
        s.Do("wait 12");   // a refresh of the map brings the same message again
        Assert.Contains("FloorSum \"一共有2层楼\"", s.Do("tap MsgFloor(Clone)"));
        Assert.Matches(@"\ntap: RedpackFloor\(Clone\), MsgFloor\(Clone\), Figure", s.Screen);

        // Six floors, opened before any card: floor 1 (the packet) stands apart, above five rows.
        s.Do("click RedBagInfoList/ButtonInfoCardClose");
        for (int floor = 3; floor <= 6; floor++)
        {
            s.Play("click ButtonComments", "type DescLabel 第" + floor + "层", "click ButtonPost");
            Steps.Until(s, "DescFloor \"" + floor + "层楼\"");
            s.Do("drag 10 0");   // the map drags after each post
        }
        var list = s.Do("tap RedpackFloor(Clone)");
        Assert.Contains("Radio LastItem \"koala\"", list);
        Assert.Contains("List RedBagList (5 items)", list);
    }
}
