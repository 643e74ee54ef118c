/*
 * Posts CallSockpuppetAddFeedRequest to GoSockpuppet/CallSockpuppetAddFeed and parses the answer
 * as CallSockpuppetAddFeedResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoSockpuppet
{
    public class CallSockpuppetAddFeed : ModuleBase<CallSockpuppetAddFeedRequest, CallSockpuppetAddFeedResponse>
    {
        public CallSockpuppetAddFeed() { }
    }
}
