/*
 * Pairs UpdateProfileRequest with UpdateProfileResponse and, like UpdateTags, is marked
 * NeedRefreshRoleInfo.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    [NeedRefreshRoleInfo]
    public class UpdateProfile:ModuleBase<UpdateProfileRequest,UpdateProfileResponse>
	{
        public UpdateProfile() { }
    }
}
