/*
 * Posts GetStoreTagsRequest to GoStore/GetStoreTags; the answer parses as GetStoreTagsResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoStore
{
    public class GetStoreTags : ModuleBase<GetStoreTagsRequest, GetStoreTagsResponse>
    {
        public GetStoreTags() { }
    }
}
