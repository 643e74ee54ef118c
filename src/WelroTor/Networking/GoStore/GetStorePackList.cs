using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoStore
{
    /// <summary>
    /// Shares LocationRequest with the other pack lists; only the response type differs.
    /// </summary>
    public class GetStorePackList : ModuleBase<LocationRequest, GetStorePackListResponse>
    {
        public GetStorePackList() { }
    }
}
