/*
 * Pairs GetTagCatalogsRequest with GetTagCatalogsResponse via ModuleBase; the empty constructor
 * adds nothing, so behaviour comes from the base.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoTags
{
    public class GetTagCatalogs : ModuleBase<GetTagCatalogsRequest,GetTagCatalogsResponse>
    {
        public GetTagCatalogs() { }                
    }
}
