/*
 * Posts to GoRedpack/FetchKlRedpack; unlike SetKlRedpack, it sends no RoleInfo message after
 * success.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    public class FetchKlRedpack : ModuleBase<FetchKlRedpackRequest, FetchKlRedpackResponse>
    {
        public FetchKlRedpack() { }
    }
}
