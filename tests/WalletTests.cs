/*
 * Wallet tests start from a new player with 10.00 yuan. They set a withdrawal password with an SMS
 * code and the number keypad, then fill in the take-cash page. One test withdraws 2 yuan, paying a
 * 0.04 fee and leaving 8.00. It then starts a recharge that stays unpaid and leaves the balance
 * unchanged. The other test is refused under 2 yuan and with a wrong password, and its balance
 * stays at 10.00.
 */
using Xunit;

/// <summary>Issue 12: the wallet – the withdrawal password, withdrawing, the transfer list and recharge.</summary>
[Collection("game")]
public class WalletTests
{
    /// <summary>From the money button a player with no withdrawal password sets one with the SMS code, then opens
    /// the take-cash page with a name and an amount.</summary>
    static void SetPasswordAndTakeCash(Session s, string phone, string amount)
    {
        Steps.NewPlayerToMap(s, phone);
        s.Play("click MoneyButton", "click TakeButton", "type ShouJiHaoMa " + phone, "click HuoQuDuanXin");
        s.Play("type YanZhengMa " + Server.SmsCode(phone), "click SaveButton");
        // Twelve digits are 123456 typed twice. This is the password entered later as six digits.
        Keys(s, "123456123456");
        Steps.Until(s, "tip: 提现密码设置成功");
        s.Play("click TakeButton", "type NameLabel 张三", "type AmountLabel " + amount);
    }

    static void Keys(Session s, string digits)
    {
        // Each character taps the keypad button of that digit, for example '3' taps Num3.
        foreach (var d in digits) s.Do("click Num" + d);
    }

    [Fact]
    public void PlayerSetsThePasswordWithdrawsAndRechargesUnpaid()
    {
        using var s = new Session("--dev");
        SetPasswordAndTakeCash(s, Server.NewPhone(), "2");
        Assert.Contains("ShouXuFei \"手续费0.04元\"", Steps.Until(s, "手续费"));
        s.Do("click nextButton");
        Keys(s, "123456");
        Assert.Contains("本次成功提现2元", Steps.Until(s, "Component ResultPage"));
        // 10.00 minus the 2 yuan withdrawn leaves 8.00.
        Assert.Contains("MyMoney \"8.00元\"", s.Do("click CloseButton"));
        s.Do("click MoneyButton");
        var list = Steps.Until(s, "HistoryList (2 items)");
        Assert.Matches("CashListItem \"提现\".*\\s+Text LabelCash \"-2.00\"", list);
        Assert.Contains("MoneyLabel \"8.00\"", list);

        s.Play("click CashListPage/BackButton", "click ButtonSpace", "click rechargeButton");
        Assert.Contains("ButtonCashBuy \"128.00\"", Steps.Until(s, "RechargeList (4 items)"));
        s.Play("pick RechargeList 1", "click BuyButton", "wait 1");
        // Picking item 1 must log a recharge order for plan 2 that stays unpaid.
        Assert.Matches("Recharge order \\S+ for uid \\d+: plan 2 .*unpaid", Server.Log);
        s.Play("click RechargePage/BackButton", "click ProfilePage/TakeButton");
        // The balance is still 8.00 and the list still has 2 items, because the unpaid recharge
        // changed neither.
        Assert.Contains("MoneyLabel \"8.00\"", Steps.Until(s, "HistoryList (2 items)"));
    }

    [Fact]
    public void WithdrawalRefusesAWrongPasswordAndUnderTwoYuan()
    {
        using var s = new Session("--dev");
        SetPasswordAndTakeCash(s, Server.NewPhone(), "1");
        // 1 yuan is under the 2-yuan minimum, so the password page never opens.
        Assert.Contains("tip: 每笔至少提现2元", s.Do("click nextButton"));
        Assert.DoesNotContain("PwdInputPage", s.Screen);
        s.Play("type AmountLabel 2", "click nextButton");
        Keys(s, "654321");
        Steps.Until(s, "tip: 提现密码错误");
        s.Play("click PwdInputPage/backButton", "click TakeCashPage/closeButton", "click CashListPage/BackButton", "click MoneyButton");
        // Neither refusal adds a list entry or takes money.
        Assert.Contains("MoneyLabel \"10.00\"", Steps.Until(s, "HistoryList (1 items)"));
    }
}
