/*
 * Pairs DelTagsRequest with DelTagsResponse; behaviour lives entirely in ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class DelTags : ModuleBase<DelTagsRequest,DelTagsResponse>
    {
        public DelTags() { }
    }
}
