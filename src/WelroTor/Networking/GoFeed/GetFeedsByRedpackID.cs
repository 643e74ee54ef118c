/*
 * Sends GetFeedsByRedpackIDRequest to GoFeed/GetFeedsByRedpackID; the answer becomes
 * GetFeedsByRedpackIDResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoFeed
{
    public class GetFeedsByRedpackID : ModuleBase<GetFeedsByRedpackIDRequest, GetFeedsByRedpackIDResponse>
    {
        public GetFeedsByRedpackID() { }
    }
}
