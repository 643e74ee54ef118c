/*
 * Posts GetMissKlRedpackRequest to GoRedpack/GetMissKlRedpack; the answer parses as
 * GetMissKlRedpackResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class GetMissKlRedpack : ModuleBase<GetMissKlRedpackRequest, GetMissKlRedpackResponse>
    {
        public GetMissKlRedpack() { }
    }
}
