using Xunit;

[Collection("game")]
public class SignInTests
{
    [Fact]
    public void StepsReachTheMap()
    {
        string phone = Server.NewPhone();
        using (var s = new Session("--dev"))
        {
            var hud = Steps.NewPlayerToMap(s, phone, true);
            Assert.Contains("NameLabel \"考拉" + phone.Substring(7) + "\"", hud);
            Assert.DoesNotContain("Component NewUserRedBag", hud);
        }
        using (var s = new Session("--dev"))
            Assert.Contains("DengJi \"Lv.1\"", Steps.ReturningToMap(s, phone));
    }
}
