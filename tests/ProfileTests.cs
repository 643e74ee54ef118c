using Xunit;

/// <summary>Issue 13: the profile and the player's own info – nickname, brief, tags and phone.</summary>
[Collection("game")]
public class ProfileTests
{
    [Fact]
    public void APlayerPicksTagsThenEditsTheInfoTheProfileAndHudShow()
    {
        string phone = Server.NewPhone(), payPhone = Server.NewPhone();
        // The player leaves at the tag page, so the account has no tags when it comes back.
        using (var first = new Session("--dev"))
        {
            Steps.Until(first, "PhoneLogin");
            first.Play("click PhoneLogin", "type PhoneInput " + phone, "type KeyInput " + Steps.Password, "click LoginPage/ButtonOk");
            Steps.Until(first, "StartPage [YunXing=2]");
            first.Do("click OkButton");
            Steps.Until(first, "MyTagsPage [JieMian=0]");
        }

        using var s = new Session("--dev");
        Assert.Contains("MyTagsPage [JieMian=0]", Steps.ReturningToMap(s, phone));
        Steps.Until(s, "TagList (5 items)");
        s.Play("pick TagList 1", "click MyTagsPage/ButtonOk");
        Steps.Until(s, "MyTagsPage [JieMian=1]");
        s.Do("click ButtonOk");
        string profile = s.Do("click ButtonSpace");
        foreach (var label in new[] { "MoneyLabel \"10.00\"", "DengJi \"Lv.1\"", "TiLi \"体力：20\"", "JingYan \"经验：5/100\"",
                     "NicknameLabel \"考拉" + phone.Substring(7) + "\"", "IdLabel \"ID 1", "TagListItem3 \"教育\"" })
            Assert.Contains(label, profile);

        s.Play("click MyInfoButton", "click MyInfoPage/NameLabel", "type ContentInput0 小考拉");
        After(s, "click SaveButton", "tip: 修改成功");
        s.Play("click MyInfoPage/BriefLabel", "type ContentInput1 爱吃桉树叶", "click SaveButton");
        // Two sub-tags added from the tag edit page, then the last one removed.
        After(s, "click TagListItemAdd", "TagListItem \"老师\"");
        s.Play("pick TagEditPage/TagList 0", "pick TagEditPage/TagList 1");
        After(s, "click TagEditPage/SaveButton", "TagListItemEdit \"学生\"");
        s.Do("click DelButton");
        s.Play("click MyInfoPage/PhoneLabel", "type ShouJiHaoMa " + payPhone, "click HuoQuDuanXin");
        s.Do("type YanZhengMa " + Server.SmsCode(payPhone));
        After(s, "click SaveButton", "PhoneLabel \"" + payPhone + "\"");

        profile = s.Do("click MyInfoPage/BackButton");
        Assert.Contains("NicknameLabel \"小考拉\"", profile);
        Assert.Contains("DescLabel \"爱吃桉树叶\"", profile);
        Assert.Contains("TagList (2 items)\n    #0 Button TagListItem3 \"教育\"\n    #1 Button TagListItem3 \"老师\"", profile.Replace("\r", ""));
        Assert.Contains("NameLabel \"小考拉\"", s.Do("click ProfilePage/BackButton"));
    }

    [Fact]
    public void AnEmptyNicknameAndATagAlreadyHeldAreRefused()
    {
        using var s = new Session("--dev");
        Steps.NewPlayerToMap(s, Server.NewPhone());
        s.Play("click ButtonSpace", "click MyInfoButton", "click MyInfoPage/NameLabel", "type ContentInput0");
        // The server refuses it; the page stays with the status on its save button and the name is kept.
        After(s, "click SaveButton", "SaveButton \"0\"");
        Assert.Contains("NameLabel \"考拉", s.Do("click MyInfoEditorPage/BackButton"));

        // 厨师 is held already: the server names it and the page stays; an empty own tag is not sent.
        After(s, "click TagListItemAdd", "TagListItem \"厨师\"");
        s.Do("pick TagEditPage/TagList 0");
        After(s, "click TagEditPage/SaveButton", "tip: 已经有这个标签了：厨师");
        Assert.Contains("Component TagEditPage", s.Screen);
        Assert.Contains("tip: 请填写标签内容", s.Play("click WriteButton", "click SaveButton"));
    }

    /// <summary>Runs the command, then lets the game run until the screen shows the text (answers may come late).</summary>
    internal static string After(Session s, string command, string text)
    {
        s.Do(command);
        return Steps.Until(s, text);
    }
}
