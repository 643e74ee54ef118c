/*
 * Posts GetFetchedRequest to GoRedpack/GetFetched; the answer parses as GetFetchedResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class GetFetched : ModuleBase<GetFetchedRequest, GetFetchedResponse>
    {
        public GetFetched() { }
    }
}
