using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoLocationMsg
{
    /// <summary>
    /// Shares LocationRequest with the other pack lists; only the response type differs.
    /// </summary>
    public class GetLocationMsgPackList : ModuleBase<LocationRequest, GetLocationMsgPackListResponse>
    {
        public GetLocationMsgPackList() { }
    }
}
