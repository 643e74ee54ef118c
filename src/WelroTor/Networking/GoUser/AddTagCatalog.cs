/*
 * Pairs UpdateTagsRequest with AddTagCatalogResponse, reusing the same request type that
 * UpdateTags sends.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoUser
{
    public class AddTagCatalog : ModuleBase<UpdateTagsRequest,AddTagCatalogResponse> 
    {
        public AddTagCatalog() { }
    }
}
