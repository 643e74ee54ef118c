/*
 * Binds GetUserLevelInfoRequest to GetUserLevelInfoResponse; all behaviour is inherited from
 * ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
	public class GetUserLevelInfo : ModuleBase<GetUserLevelInfoRequest,GetUserLevelInfoResponse>
    {
        public GetUserLevelInfo() { }
    }
}
