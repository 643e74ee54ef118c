using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>Issue 7: the map HUD after sign-in, the check-in popup, the polls that keep it fresh, its buttons.
/// Other players act through the server's own API, as their phones would.</summary>
[Collection("game")]
public class HudTests
{
    [Fact]
    public void HudShowsTheServersValuesAndKeepsThemFresh()
    {
        string phone = Server.NewPhone();
        using var s = new Session("--dev --lat 23.1512 --lon 113.3235");
        var hud = Steps.NewPlayerToMap(s, phone);
        Assert.Matches("Component TipExp \\[ZhuangTai=1\\].*\r?\n  Text Days \"1\"\r?\n  Text Exp \"5\"", s.Output);
        Assert.Matches("Component NewUserRedBag.*\r?\n  Text MoneyLabel \"10.00\"", s.Output);
        foreach (var label in new[] { "NameLabel \"考拉" + phone.Substring(7), "TiLi \"体力：20\"", "DengJi \"Lv.1\"", "MyMoney \"10.00元\"",
                     "MissingMoney \"0.00元\"", "DistanceLabel \"探索距离 100 米\"", "AdShow <", "/avatar/event.png>" })
            Assert.Contains(label, hud);
        Steps.Until(s, "Location \"考拉咖啡附近 23.1512,113.3235\"");
        foreach (var (button, page, close) in new[] { ("MoneyButton", "Component CashListPage", "CashListPage/BackButton"),
                     ("ButtonBury", "Component BuryRedBagPage", "RedBagCloseButton"), ("ButtonList", "Component NewsListPage", "NewsListPage/BackButton"),
                     ("ButtonSpace", "Component ProfilePage", "ProfilePage/BackButton"), ("ButtonComments", "Component CommentsPost", "CommentsPost/CloseButton"),
                     ("AdShow", "Component AdLoader", "AdLoader/CloseButton"), ("MissButton", "Text desc \"发现附近有巨包", "TipCloseFu") })
        {
            Assert.Contains(page, s.Do("click " + button));
            Assert.DoesNotContain(page, s.Do("click " + close));
        }

        // Another player fetches from a packet buried here; the player, on another phone, fetches the other one.
        string owner = Account(Server.NewPhone()), other = Account(Server.NewPhone()), me = Account(phone);
        int id = (int)Bury(owner, 23.1512, 113.3235, 2, 100);
        var got = Call("GoRedpack/FetchKlRedpack", other, new { id, keyword = "恭喜发财" });
        Call("GoRedpack/FetchKlRedpack", me, new { id, keyword = "恭喜发财" });
        Poll(s, "AvatarButton <" + Avatar(other));
        Poll(s, string.Format("MissingMoney \"{0:F2}元\"", (double)got["fetched_kl_money"] / 100));
        Poll(s, "TiLi \"体力：19\"");
    }

    [Fact]
    public void CheckInPopupShowsOnlyWhenUnshown()
    {
        string phone = Server.NewPhone();
        Account(phone);
        using (var s = new Session("--dev"))
        {
            Steps.ReturningToMap(s, phone);
            Assert.Contains("Component TipExp [ZhuangTai=1]", s.Output);
        }
        using (var s = new Session("--dev"))
        {
            Steps.ReturningToMap(s, phone);
            Assert.DoesNotContain("Component TipExp", s.Output);
        }
    }

    [Fact]
    public void AvatarStripHoldsTheTenNewest()
    {
        // Ten fetches before the player's first poll, the newest by another player, which answers ten avatars, the
        // newest in front; one more after it, shown in front of those.
        string owner = Account(Server.NewPhone()), newest = Account(Server.NewPhone()), other = Account(Server.NewPhone()), phone = Server.NewPhone();
        for (int i = 0; i < 10; i++)
            Call("GoRedpack/FetchKlRedpack", i < 9 ? owner : newest, new { id = (int)Bury(owner, 40.5, -70.5, 1, 1), keyword = "恭喜发财" });
        Account(phone);
        using var s = new Session("--dev");
        Steps.ReturningToMap(s, phone);
        Poll(s, "List AvatarList (10 items)");
        Assert.Matches("#0 Component AdvancedButtonAvatar.*\r?\n.*AvatarButton <" + Avatar(newest), s.Screen);
        Call("GoRedpack/FetchKlRedpack", other, new { id = (int)Bury(owner, 40.5, -70.4, 1, 1), keyword = "恭喜发财" });
        Poll(s, "AvatarButton <" + Avatar(other));
        Assert.Matches("#0 Component AdvancedButtonAvatar.*\r?\n.*AvatarButton <" + Avatar(other), s.Screen);
        Assert.Contains("List AvatarList (10 items)", s.Screen);
    }

    /// <summary>Lets the game run, five seconds at a time up to a minute, until the screen shows the text.</summary>
    static void Poll(Session s, string text)
    {
        for (int i = 0; i < 12 && !s.Screen.Contains(text); i++) s.Do("wait 5");
        Assert.Contains(text, s.Screen);
    }

    /// <summary>A phone player with the catalogue tag 餐饮, made through the server's API; returns a token.</summary>
    internal static string Account(string phone)
    {
        string token = (string)Call("GoUser/LoginByKlMobile", null, new { mobile = phone, pwd = Steps.Password })["token"];
        Call("GoUser/UpdateInitUser", token, new { nickname = (string)null, sn = "", gender = 1 });
        Call("GoUser/UpdateTags", token, new { tagId = "3,301" });
        return token;
    }

    /// <summary>An account raised to level 3 by the tickets of ten other players.</summary>
    internal static string LevelThree(string phone)
    {
        string token = Account(phone);
        for (int i = 0; i < 5; i++)
            foreach (var t in Call("GoUser/GetTickets", Account(Server.NewPhone()), new { }).AsArray())
                Call("GoUser/ValidTicket", token, new { sn = t["sn"].ToString() });
        return token;
    }

    internal static JsonNode Bury(string token, double lat, double lng, int count, int total) => Call("GoRedpack/SetKlRedpack", token,
        new { latitude = lat, longitude = lng, count, total, keyword = "", encrypt = 1 })["redpack_info"]?["redpack_id"];

    static string Avatar(string token) => (string)Call("GoUser/GetUserInfo", token, new { uid = 0 })["avatar"];

    internal static JsonNode Call(string route, string token, object body)
    {
        var server = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "server.json")))["server"];
        var json = JsonSerializer.SerializeToNode(body).AsObject();
        json["token"] = token;
        using var http = new HttpClient();
        var answer = http.PostAsync((string)server + route, new StringContent(json.ToJsonString(), Encoding.UTF8, "application/json")).Result;
        return JsonNode.Parse(answer.Content.ReadAsStringAsync().Result)["data"];
    }
}
