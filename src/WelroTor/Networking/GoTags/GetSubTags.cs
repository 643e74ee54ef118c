/*
 * Binds the sub-tags request type to its response type through ModuleBase; all behaviour is
 * inherited.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoTags
{
    public class GetSubTags:ModuleBase<GetSubTagsRequest,GetSubTagsResponse> 
    {
        public GetSubTags() { }
    }
}
