/*
 * Each test drives game sessions through one sign-in path: a new phone player is set up and then
 * signs in again, with a wrong and then the right password; a debug switch shows its boxes on the
 * fifth tap; a WeChat player is set up and comes back through the saved sign-in; and a WeChat
 * start binds a phone on the registration page. Sessions share the server's log. So the tests
 * first record a length of Server.Log or Session.Output, then check only the text that comes after
 * it.
 */
using System;
using Xunit;

/// <summary>Issues 5 and 6: phone sign-in and a new player's setup; WeChat sign-in, the saved sign-in and the registration page.</summary>
[Collection("game")]
public class SignInTests
{
    /// <summary>Lets the game run until a tip with this text was shown since the output position from.</summary>
    static void Tip(Session s, int from, string text)
    {
        // Polls at most 20 half-second waits (10 seconds of game time). The search starts at from,
        // so a matching tip from an earlier step is not counted.
        for (int i = 0; i < 20 && s.Output.IndexOf("tip: " + text, from, StringComparison.Ordinal) < 0; i++) s.Do("wait 0.5");
        Assert.Contains("tip: " + text, s.Output.Substring(from));
    }

    [Fact]
    public void NewPhonePlayerSetsUpAndReturnsStraightToTheMap()
    {
        string phone = Server.NewPhone();
        // The log holds the requests of every session, so its length is taken here and the gender
        // check below reads only what this test sent.
        int log = Server.Log.Length;
        using (var s = new Session("--dev"))
        {
            var hud = Steps.NewPlayerToMap(s, phone, female: true);
            Assert.Contains("NameLabel \"考拉" + phone.Substring(7) + "\"", hud);
            Assert.Contains("DengJi \"Lv.1\"", hud);
            // female: true makes the setup click FemaleButton, so the setup request must carry
            // gender 2.
            Assert.Matches("UpdateInitUser .*\"gender\":2", Server.Log.Substring(log));
        }
        using (var s = new Session("--dev"))
        {
            // A wrong password is refused with the server's msg and the login page stays.
            s.Play("click PhoneLogin", "type PhoneInput " + phone, "type KeyInput 000000");
            // The output length is taken before the click, so Tip only accepts a 密码错误 tip that
            // this login caused.
            int from = s.Output.Length;
            s.Do("click LoginPage/ButtonOk");
            Tip(s, from, "密码错误");
            Assert.Contains("StartPage [YunXing=1]", s.Screen);
            // The right one goes straight to the map: no character creation, no tags.
            s.Play("type KeyInput " + Steps.Password, "click LoginPage/ButtonOk");
            Assert.Contains("NameLabel \"考拉" + phone.Substring(7) + "\"", Steps.Until(s, "Component MapHud"));
            // Output, unlike Screen, holds everything shown since the session started. So these
            // checks prove that character creation and the tag page never appeared on the way to
            // the map.
            Assert.DoesNotContain("YunXing=2", s.Output);
            Assert.DoesNotContain("MyTagsPage", s.Output);
        }
    }

    [Fact]
    public void DebugSwitchShowsTheBoxesOnTheFifthTapAndDebugStartSkipsTheServer()
    {
        using var s = new Session("--dev");
        // Four taps must not show the debug boxes; the fifth tap, below, does.
        s.Play("click DebugSwitch", "click DebugSwitch", "click DebugSwitch", "click DebugSwitch");
        Assert.DoesNotContain("DebugCheckBox", s.Screen);
        s.Do("click DebugSwitch");
        s.Do("click DebugCheckBox");
        Assert.Contains("Check DebugCheckBox \"调试模式\" [x]", s.Screen);
        int before = Server.Log.Length;
        Assert.Contains("StartPage [YunXing=2]", s.Do("click StartButton"));
        Assert.Contains("StartPage [YunXing=3]", s.Do("click OkButton"));
        // With the debug box checked, the start page reaches state 3 without a single POST to the
        // server.
        Assert.DoesNotContain("POST", Server.Log.Substring(before));
    }

    [Fact]
    public void WeChatPlayerSetsUpAndTheSavedSignInReturnsToTheMap()
    {
        string openid = "wx" + Server.NewPhone();
        string data;
        using (var s = new Session("--release --wechat " + openid + " 微信考拉 2"))
        {
            // The session's saved data is kept here, so the next session can start from it after
            // this one is disposed.
            data = s.Data;
            Assert.DoesNotContain("PhoneLogin", s.Screen);
            s.Do("click StartButton");
            var create = Steps.Until(s, "StartPage [YunXing=2]");
            Assert.Contains("NicknameLabel \"微信考拉\"", create);
            Assert.Contains("FemaleWaveEffect", create);
            // The avatar is fetched from the server by the openid passed on the command line.
            Assert.Contains("GET /avatar/" + openid + ".png -> 200", Server.Log);
            s.Do("click OkButton");
            Steps.Until(s, "MyTagsPage [JieMian=0]");
            s.Play("pick TagList 0", "click MyTagsPage/ButtonOk");
            Steps.Until(s, "MyTagsPage [JieMian=1]");
            s.Play("pick TagList 0", "click ButtonOk");
            Assert.Contains("NameLabel \"微信考拉\"", Steps.Until(s, "Component MapHud"));
        }
        // The next start signs in by itself with the saved WeChat user.
        using (var s = new Session("--release", data))
            Assert.Contains("NameLabel \"微信考拉\"", Steps.Until(s, "Component MapHud"));
    }

    [Fact]
    public void RegistrationPageBindsThePhoneWithTheTextedCode()
    {
        string phone = Server.NewPhone();
        // No nickname follows the openid here, and this start leads to the registration page
        // instead of character creation.
        using var s = new Session("--release --wechat wx" + phone);
        s.Do("click StartButton");
        Steps.Until(s, "Component RegPage");
        s.Play("type ShouJiHaoMa " + phone, "click HuoQuDuanXin", "type YanZhengMa 000000");
        int from = s.Output.Length;
        s.Do("click RegPage/ButtonOk");
        Tip(s, from, "验证码错误");
        Assert.Contains("Component RegPage", s.Screen);
        s.Play("type YanZhengMa " + Server.SmsCode(phone), "click RegPage/ButtonOk");
        Steps.Until(s, "Component MapHud");
        // The search starts at the last UpdatePayPhone entry in the log, so the user info must be
        // fetched after the phone was bound.
        Assert.Contains("GoUser/GetUserInfo uid=", Server.Log.Substring(Server.Log.LastIndexOf("UpdatePayPhone", StringComparison.Ordinal)));
    }
}
