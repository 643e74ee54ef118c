/*
 * Sends GetFeedByFeedIDRequest to GoFeed/GetFeedByFeedID and parses GetFeedByFeedIDResponse from
 * the answer.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoFeed
{
    public class GetFeedByFeedID : ModuleBase<GetFeedByFeedIDRequest, GetFeedByFeedIDResponse>
    {
        public GetFeedByFeedID() { }
    }
}
