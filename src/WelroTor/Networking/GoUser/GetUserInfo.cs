/*
 * Pairs GetUserInfoRequest with GetUserInfoResponse; ModuleBase does all the work.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class GetUserInfo : ModuleBase<GetUserInfoRequest,GetUserInfoResponse>
    {
        public GetUserInfo() { }
    }
}
