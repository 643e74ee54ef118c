/*
 * The route is GoRedpack/GetLatelyFetchUserAvatar; the request is GetLatelyFetchUserAvatarRequest
 * and the answer GetLatelyFetchUserAvatarResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class GetLatelyFetchUserAvatar : ModuleBase<GetLatelyFetchUserAvatarRequest, GetLatelyFetchUserAvatarResponse>
    {
        public GetLatelyFetchUserAvatar() { }
    }
}
