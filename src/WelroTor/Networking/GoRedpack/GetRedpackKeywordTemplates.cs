using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    /// <summary>
    /// Needs nothing beyond the base request, so it sends NoParamRequest.
    /// </summary>
    public class GetRedpackKeywordTemplates : ModuleBase<NoParamRequest, GetRedpackKeywordTemplatesResponse>
    {
        public GetRedpackKeywordTemplates() { }
    }
}
