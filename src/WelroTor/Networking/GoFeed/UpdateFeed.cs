/*
 * Posts UpdateFeedRequest to GoFeed/UpdateFeed and parses the answer as UpdateFeedResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoFeed
{
    public class UpdateFeed : ModuleBase<UpdateFeedRequest, UpdateFeedResponse>
    {
        public UpdateFeed() { }
    }
}
