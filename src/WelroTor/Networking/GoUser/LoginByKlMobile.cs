/*
 * Sends LoginByKlMobileRequest but reuses LoginByWechatResponse as its response type.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class LoginByKlMobile:ModuleBase<LoginByKlMobileRequest,LoginByWechatResponse>
    {
        public LoginByKlMobile() { }
    }
}
