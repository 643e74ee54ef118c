using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>Issue 14: VIP, backpack, red packet history, settings and sharing.</summary>
[Collection("game")]
public class VipTests
{
    [Fact]
    public void HistoryBackpackSharingAndSigningOut()
    {
        // A: a WeChat player on a release build buries 1.00 yuan as 2 packets, at a spot no other test uses.
        const string spot = " --lat 23.14 --lon 113.3";
        string wechat = "--release --wechat vip" + Server.NewPhone() + " 埋包人 2" + spot;
        using var a = new Session(wechat);
        Steps.Until(a, "StartButton");
        a.Do("click StartButton");
        Steps.Until(a, "StartPage [YunXing=2]");
        a.Do("click OkButton");
        Steps.Until(a, "MyTagsPage [JieMian=0]");
        a.Play("pick TagList 2", "click MyTagsPage/ButtonOk");
        Steps.Until(a, "MyTagsPage [JieMian=1]");
        a.Do("click ButtonOk");
        Steps.Until(a, "Component MapHud");
        a.Do("wait 0.5");
        if (a.Screen.Contains("Component TipExp")) a.Do("click TipExp/CloseButton");
        if (a.Screen.Contains("Component NewUserRedBag")) a.Do("click NewUserRedBag/CloseButton");
        Steps.Bury(a, "1.00");

        // B fetches one of them in the AR view, then takes an item pack at the coffee shop.
        using (var b = new Session("--dev" + spot))
        {
            Steps.NewPlayerToMap(b, Server.NewPhone());
            Steps.Until(b, "RedpackFloor");
            b.Do("wait 2");
            ProfileTests.After(b, "click ButtonRedBag", "tap: Koala");
            b.Play("tap Koala", "click KoalaTouchButton", "click PwdButton", "click ButtonGetRedBag");
            Assert.Contains("MoneyLabel \"0.", Steps.Until(b, "AR_HUD [YunXing=3]"));
            Steps.Until(b, "    Button CloseButton \"关闭\"");   // the success page's, once the feed is in
            b.Play("click RedBagSuccess/CloseButton", "click TipExp/CloseButton", "click ButtonBack", "gps 23.1512 113.3235");
            Steps.Until(b, "StoreFloor");
            b.Play("tap StoreFloor(Clone)#1", "click 我是一个大红包!");
            ProfileTests.After(b, "click ButtonRedBagGet", "tap: Koala");
            b.Play("tap Koala", "click KoalaTouchButton");
            Assert.Contains("StoreName \"考拉咖啡\"", Steps.Until(b, "GetPropPage"));
            b.Play("click ButtonPropPageClose", "click TipExp/CloseButton", "click ButtonBack", "click ButtonSpace");
            ProfileTests.After(b, "click bagButton", "Text Name \"咖啡券\"");
        }

        a.Play("click ButtonSpace", "click historyButton");
        Assert.Contains("LabelBalance \"领取人数:1/2", Steps.Until(a, "HistoryList (1 items)"));
        a.Play("click RedBagHistoryPage/BackButton", "click ProfilePage/BackButton");
        Assert.Contains("TipExp [ZhuangTai=0]", ShareFromMap(a));

        a.Play("click TipExp/CloseButton", "click ButtonSpace", "click settingButton");
        Assert.Contains("StartPage [YunXing=1]", a.Do("click LogoutButton"));
        a.Dispose();
        // The next start stays on the start page: the saved WeChat user is gone.
        using var again = new Session(wechat, a.Data);
        Assert.Contains("StartPage [YunXing=1]", again.Do("wait 4"));
        Assert.DoesNotContain("MapHud", again.Screen);
    }

    [Fact]
    public void AUsedTicketShowsUsedAndASharePastTheLevelShowsTheLevelUp()
    {
        using var s = new Session("--dev");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        s.Play("click ButtonSpace", "click vipButton");
        string sn = Regex.Match(Steps.Until(s, "TicketState1 \"点击分享\""), "TicketLabel1 \"(\\d+)\"").Groups[1].Value;
        // Another player redeems the ticket on the invitation page, outside the app; a second time is refused.
        string token = (string)Post("GoUser/LoginByKlMobile", new JObject { ["mobile"] = Server.NewPhone(), ["pwd"] = "1" })["token"];
        Assert.Equal(1, (int)Post("GoUser/ValidTicket", new JObject { ["sn"] = sn, ["token"] = token })["status"]);
        Assert.Equal("门票已经使用", (string)Post("GoUser/ValidTicket", new JObject { ["sn"] = sn, ["token"] = token })["msg"]);
        s.Play("click VipPage/BackButton", "click vipButton");
        Assert.Contains("TicketState1 \"已经使用\"\n  Button TicketButton1 \"分享门票\" (disabled)", Steps.Until(s, "已经使用").Replace("\r", ""));

        // Shares give 20 exp each: from 5 exp the fifth one passes 100 and shows the level-up page instead of the exp tip.
        s.Play("click VipPage/BackButton", "click ProfilePage/BackButton");
        for (int i = 0; i < 4; i++)
        {
            Assert.Contains("Text Exp \"20\"", ShareFromMap(s));
            s.Do("click TipExp/CloseButton");
        }
        string up = ShareFromMap(s);
        Assert.Contains("Component TipLvUp", up);
        Assert.Contains("Level \"Lv.2\"", up);
        Assert.Contains("Distance \"探索距离 200 米\"", up);
    }

    /// <summary>The map's share button (its hint opened first when hidden); returns the screen after the share.</summary>
    static string ShareFromMap(Session s)
    {
        if (!s.Screen.Contains("Button sharebt ")) s.Do("click MissButton");
        return ProfileTests.After(s, "click sharebt", "Component Tip");
    }

    /// <summary>A call to the game server stand-in, as a page outside the app makes it; returns the answer's data.</summary>
    static JToken Post(string route, JObject body)
    {
        var setting = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "server.json")));
        using var http = new HttpClient();
        var answer = http.PostAsync((string)setting["server"] + route, new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
        return JObject.Parse(answer.Content.ReadAsStringAsync().Result)["data"];
    }
}
