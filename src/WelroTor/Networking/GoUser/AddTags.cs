/*
 * Pairs AddTagsRequest with AddTagsResponse; everything else comes from ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class AddTags:ModuleBase<AddTagsRequest,AddTagsResponse>
	{
        public AddTags() { }
    }
}
