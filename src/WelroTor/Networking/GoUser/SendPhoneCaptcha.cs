/*
 * Binds SendPhoneCaptchaRequest to SendPhoneCaptchaResponse; all behaviour comes from ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class SendPhoneCaptcha : ModuleBase<SendPhoneCaptchaRequest,SendPhoneCaptchaResponse>
    {
        public SendPhoneCaptcha() { }
    }
}
