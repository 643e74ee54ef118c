using Xunit;

/// <summary>Steps many tests share: a phone player signed in on the host and brought to the map HUD.</summary>
public static class Steps
{
    public const string Password = "123456";

    /// <summary>A new phone number signs in on the start page, creates the character (female or male), picks the
    /// catalogue tag 餐饮 with two sub-tags and closes the popups on the map; returns the map HUD screen.</summary>
    public static string NewPlayerToMap(Session s, string phone, bool female = false)
    {
        SignIn(s, phone);
        Until(s, "StartPage [YunXing=2]");
        if (female) s.Do("click FemaleButton");
        s.Do("click OkButton");
        // The tag pages open before their lists arrive: wait for the catalogue, then for the sub-tags.
        Until(s, "TagList (5 items)");
        s.Play("pick TagList 2", "click MyTagsPage/ButtonOk");
        Until(s, "TagList (3 items)");
        s.Play("pick TagList 0", "pick TagList 1", "click ButtonOk");
        return ClosePopups(s);
    }

    /// <summary>A known phone number signs in again and goes straight to the map; returns the map HUD screen.</summary>
    public static string ReturningToMap(Session s, string phone)
    {
        SignIn(s, phone);
        return ClosePopups(s);
    }

    /// <summary>Buries the total (yuan) as 2 packets with the keyword "koala" from the map and waits for the success tip.</summary>
    public static void Bury(Session s, string total)
    {
        int from = s.Output.Length;
        s.Play("click ButtonBury", "type GeShu 2", "type ZongE " + total, "type KouLing koala", "click BuryButton");
        for (int i = 0; i < 20 && s.Output.IndexOf("tip: 埋红包成功", from) < 0; i++) s.Do("wait 0.5");
        Assert.Contains("tip: 埋红包成功", s.Output.Substring(from));
    }

    /// <summary>Lets the game run (half a second at a time, up to 10 s) until the screen shows the text; returns the screen.</summary>
    public static string Until(Session s, string text)
    {
        for (int i = 0; i < 20 && !s.Screen.Contains(text); i++) s.Do("wait 0.5");
        Assert.Contains(text, s.Screen);
        return s.Screen;
    }

    static void SignIn(Session s, string phone)
    {
        Until(s, "PhoneLogin");
        s.Play("click PhoneLogin", "type PhoneInput " + phone, "type KeyInput " + Password, "click LoginPage/ButtonOk");
    }

    /// <summary>Waits for the map HUD and closes the check-in popup and the new player's red packet page.</summary>
    static string ClosePopups(Session s)
    {
        Until(s, "Component MapHud");
        s.Do("wait 0.5");
        if (s.Screen.Contains("Component TipExp")) s.Do("click TipExp/CloseButton");
        if (s.Screen.Contains("Component NewUserRedBag")) s.Do("click NewUserRedBag/CloseButton");
        return s.Screen;
    }
}
