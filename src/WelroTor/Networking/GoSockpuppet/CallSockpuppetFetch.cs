/*
 * Posts CallSockpuppetFetchRequest to GoSockpuppet/CallSockpuppetFetch and parses the answer as
 * CallSockpuppetFetchResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoSockpuppet
{
    public class CallSockpuppetFetch : ModuleBase<CallSockpuppetFetchRequest, CallSockpuppetFetchResponse>
    {
        public CallSockpuppetFetch() { }
    }
}
