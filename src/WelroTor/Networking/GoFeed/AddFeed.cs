/*
 * Posts AddFeedRequest to GoFeed/AddFeed; the answer parses into AddFeedResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoFeed
{
    public class AddFeed : ModuleBase<AddFeedRequest, AddFeedResponse>
    {
        public AddFeed() { }
    }
}
