/*
 * Pairs LogOutRequest with LogOutResponse; nothing is added beyond ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class LogOut : ModuleBase<LogOutRequest,LogOutResponse>
    {
        public LogOut() { }
    }
}
