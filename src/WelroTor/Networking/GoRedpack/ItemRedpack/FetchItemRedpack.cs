/*
 * The nested namespace gives the route GoRedpack/ItemRedpack/FetchItemRedpack, with each dot
 * becoming a slash.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack.ItemRedpack
{
    public class FetchItemRedpack : ModuleBase<FetchItemRedpackRequest, FetchItemRedpackResponse>
    {
        public FetchItemRedpack() { }
    }
}
