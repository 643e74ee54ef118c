/*
 * Posts GetFeedsByStoreIdRequest to GoStoreFeed/GetFeedsByStoreId and parses
 * GetFeedsByStoreIdResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoStoreFeed
{
    public class GetFeedsByStoreId : ModuleBase<GetFeedsByStoreIdRequest, GetFeedsByStoreIdResponse>
    {
        public GetFeedsByStoreId() { }
    }
}
