/*
 * Pairs UpdateTagsRequest with UpdateTagsResponse and, like UpdateProfile, carries
 * NeedRefreshRoleInfo.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    [NeedRefreshRoleInfo]
    public class UpdateTags: ModuleBase<UpdateTagsRequest,UpdateTagsResponse>
	{
        public UpdateTags() { }
    }
}
