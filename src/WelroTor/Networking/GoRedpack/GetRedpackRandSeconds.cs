/*
 * Posts GetRedpackRandSecondsRequest to GoRedpack/GetRedpackRandSeconds; the answer parses as
 * GetRedpackRandSecondsResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class GetRedpackRandSeconds : ModuleBase<GetRedpackRandSecondsRequest, GetRedpackRandSecondsResponse>
    {
        public GetRedpackRandSeconds() { }
    }
}
