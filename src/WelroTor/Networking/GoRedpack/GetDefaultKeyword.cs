using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    /// <summary>
    /// Needs nothing beyond the base request, so it sends NoParamRequest.
    /// </summary>
    public class GetDefaultKeyword : ModuleBase<NoParamRequest, GetDefaultKeywordResponse>
    {
        public GetDefaultKeyword() { }
    }
}
