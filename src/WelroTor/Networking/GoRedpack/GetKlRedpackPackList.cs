using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    /// <summary>
    /// Asked with the LocationRequest from GPS_Extension.MakeLocationRequest, like the other three
    /// pack lists.
    /// </summary>
    public class GetKlRedpackPackList : ModuleBase<LocationRequest, GetKlRedpackPackListResponse>
    {
        public GetKlRedpackPackList() { }
    }
}
