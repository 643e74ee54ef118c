// Game server stand-in (not the real game server): balances in cents with a transfer log per player, SMS codes
// (written to stdout instead of being texted), phone binding, the withdrawal password, withdrawals and recharge
// orders (billing is not done here: an order is made, the balance does not change).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace GameServer
{
    public static class Wallet
    {
        public static void Register()
        {
            Program.Route("GoPay/GetAccountInfo", c => new { id = c.User.Id, realname = c.User.RealName ?? "", balance = (double)c.User.Balance });
            Program.Route("GoPay/GetTransferList", c =>
            {
                int page = Math.Max(1, c.Int("page")), size = c.Int("size") > 0 ? c.Int("size") : 20;
                return c.User.Log.AsEnumerable().Reverse().Skip((page - 1) * size).Take(size).ToList();
            });
            Program.Route("GoPay/GetDeductibleRate", c => (double)Db.Ref["deductibleRate"], false);
            Program.Route("GoPay/GetChargePlans", c => Db.Ref["chargePlans"], false);
            Program.Route("GoPay/Recharge", Recharge);
            Program.Route("GoPay/Withdraw", Withdraw);
            Program.Route("GoUser/SendPhoneCaptcha", SendCaptcha, false);
            Program.Route("GoMiMa/SendWithdrawPwdCaptcha", SendCaptcha, false);
            Program.Route("GoUser/UpdatePayPhone", c =>
            {
                string phone = c.Str("phone")?.Trim();
                if (!Db.UseSms(phone, c.Str("code"))) return new { status = 0, msg = "验证码错误" };
                c.User.PayPhone = phone;
                return new { status = 1, msg = "手机绑定成功" };
            });
            Program.Route("GoMiMa/SetWithdrawPwd", c =>
            {
                string phone = c.Str("phone")?.Trim(), pwd = c.Str("pwd") ?? "";
                if (pwd.Length != 6 || !pwd.All(char.IsDigit)) return new { status = 0, msg = "提现密码必须是6位数字" };
                if (!Db.UseSms(phone, c.Str("code"))) return new { status = 0, msg = "验证码错误" };
                c.User.PayPhone = phone;
                c.User.WithdrawPwd = pwd;
                return new { status = 1, msg = "提现密码设置成功" };
            });
        }

        private static object SendCaptcha(Call c)
        {
            string phone = c.Str("phone")?.Trim() ?? "";
            if (phone.Length != 11 || !phone.All(char.IsDigit)) return new { status = 0, msg = "请输入正确的手机号" };
            Db.SendSms(phone);
            return new { status = 1, msg = "验证码已发送" };
        }

        /// <summary>Checks the password, the name, the minimum and the balance; the fee is the deductible rate (percent).</summary>
        private static object Withdraw(Call c)
        {
            var u = c.User;
            int amount = c.Int("amount");
            string realname = c.Str("realname")?.Trim();
            string refused = string.IsNullOrEmpty(u.WithdrawPwd) ? "请先设置提现密码"
                : c.Str("pwd") != u.WithdrawPwd ? "提现密码错误"
                : string.IsNullOrEmpty(realname) ? "请输入真实姓名"
                : amount < Db.Cfg("minWithdraw") ? $"每笔至少提现{Db.Cfg("minWithdraw") / 100.0:0.##}元"
                : amount > u.Balance ? "余额不足"
                : null;
            if (refused != null) return new { status = 0, msg = refused, withdraw_kl_money = 0, deductible_value = 0.0, income_value = 0.0 };
            double fee = Math.Round(amount * (double)Db.Ref["deductibleRate"] / 100.0, 2);
            u.RealName = realname;
            Db.Move(u, -amount, 3, "提现");
            return new { status = 1, msg = "提现成功", withdraw_kl_money = amount, deductible_value = fee, income_value = amount - fee };
        }

        /// <summary>Makes an unpaid WeChat Pay order for a charge plan and hands its payload over as JSON text.</summary>
        private static object Recharge(Call c)
        {
            var plan = Db.Ref["chargePlans"].FirstOrDefault(p => (int)p["id"] == c.Int("id"));
            if (plan == null) return new { status = 0, msg = "没有这个充值套餐", wxPayData = (string)null };
            string prepay = $"standin{Db.Now}{Db.NewId()}";
            string nonce = Guid.NewGuid().ToString("N").Substring(0, 16);
            string stamp = Db.Now.ToString();
            string toSign = $"noncestr={nonce}&package=Sign=WXPay&prepayid={prepay}&timestamp={stamp}&uid={c.User.Id}&plan={plan["id"]}";
            string sign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(toSign)));
            Console.WriteLine($"Recharge order {prepay} for uid {c.User.Id}: plan {plan["id"]} ({(double)plan["fee"]:F2} yuan), unpaid");
            var payload = new
            {
                appid = "standin-app", partnerid = "standin-partner", prepayid = prepay, package = "Sign=WXPay", noncestr = nonce,
                timestamp = stamp, sign
            };
            return new { status = 1, msg = "", wxPayData = JsonConvert.SerializeObject(payload) };
        }
    }
}
