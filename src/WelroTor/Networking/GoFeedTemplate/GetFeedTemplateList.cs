/*
 * The route GoFeedTemplate/GetFeedTemplateList comes from the namespace and class name, and the
 * body from GetFeedTemplateListRequest.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoFeedTemplate
{
    public class GetFeedTemplateList : ModuleBase<GetFeedTemplateListRequest, GetFeedTemplateListResponse>
    {
        public GetFeedTemplateList() { }
    }
}
