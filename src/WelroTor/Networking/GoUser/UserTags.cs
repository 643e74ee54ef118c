/*
 * Pairs UserTagsRequest with UserTagsResponse; nothing is added beyond ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class UserTags : ModuleBase<UserTagsRequest,UserTagsResponse>
    {
        public UserTags() { }
    }
}
