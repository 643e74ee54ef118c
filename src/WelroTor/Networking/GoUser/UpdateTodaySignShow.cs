/*
 * Binds UpdateTodaySignShowRequest to UpdateTodaySignShowResponse; all behaviour comes from
 * ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class UpdateTodaySignShow : ModuleBase<UpdateTodaySignShowRequest,UpdateTodaySignShowResponse>
    {
        public UpdateTodaySignShow() { }
    }
}
