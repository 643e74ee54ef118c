using Xunit;

/// <summary>Issue 4: the start – the hot-update module loads, then the start page shows and goes to its login state.</summary>
[Collection("game")]
public class StartTests
{
    [Fact]
    public void StartShowsTheLoginStateOfTheStartPage()
    {
        using var s = new Session("--dev");
        Assert.Contains("StartPage [YunXing=1]", s.Screen);
        Assert.Contains("StartButton \"开始\"", s.Screen);
        Assert.Contains("PhoneLogin \"手机登录\"", s.Screen);
    }
}
