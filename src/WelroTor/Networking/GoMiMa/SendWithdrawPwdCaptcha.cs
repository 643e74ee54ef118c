/*
 * The route GoMiMa/SendWithdrawPwdCaptcha comes from the namespace and class name, so renaming
 * either changes the URL.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoMiMa
{
    public class SendWithdrawPwdCaptcha : ModuleBase<SendWithdrawPwdCaptchaRequest, SendWithdrawPwdCaptchaResponse>
    {
        public SendWithdrawPwdCaptcha() { }
    }
}
