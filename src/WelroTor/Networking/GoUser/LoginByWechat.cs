/*
 * Pairs LoginByWechatRequest with LoginByWechatResponse, the same response type that
 * LoginByKlMobile also uses.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoUser
{
    public class LoginByWechat:ModuleBase<LoginByWechatRequest,LoginByWechatResponse> 
	{
        public LoginByWechat()
        {
        }
    }
}
