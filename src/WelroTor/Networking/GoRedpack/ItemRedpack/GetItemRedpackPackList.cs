using WelroTor.Request;
using WelroTor.Response;
using WelroTor.Response.ItemRedpack;

namespace WelroTor.Networking.GoRedpack.ItemRedpack
{
    /// <summary>
    /// Its response lives in WelroTor.Response.ItemRedpack; the request is the shared LocationRequest.
    /// </summary>
    public class GetItemRedpackPackList : ModuleBase<LocationRequest, GetItemRedpackPackListResponse>
    {
        public GetItemRedpackPackList() { }
    }
}
