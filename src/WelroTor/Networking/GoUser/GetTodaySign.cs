/*
 * Binds GetTodaySignRequest to GetTodaySignResponse; behaviour comes from ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class GetTodaySign : ModuleBase<GetTodaySignRequest,GetTodaySignResponse>
    {
        public GetTodaySign() { }
    }
}
