/*
 * Posts CheckIsFetchedRequest, with its id and redpack_type plus the token, to
 * GoRedpack/CheckIsFetched.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class CheckIsFetched : ModuleBase<CheckIsFetchedRequest, CheckIsFetchedResponse>
    {
        public CheckIsFetched() { }
    }
}
