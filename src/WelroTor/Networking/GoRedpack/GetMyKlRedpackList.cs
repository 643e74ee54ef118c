/*
 * Posts GetMyKlRedpackListRequest to GoRedpack/GetMyKlRedpackList and parses
 * GetMyKlRedpackListResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class GetMyKlRedpackList : ModuleBase<GetMyKlRedpackListRequest, GetMyKlRedpackListResponse>
    {
        public GetMyKlRedpackList() { }
    }
}
