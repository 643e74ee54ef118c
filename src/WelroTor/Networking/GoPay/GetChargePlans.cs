using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    /// <summary>
    /// Needs nothing beyond the base request, so it sends NoParamRequest.
    /// </summary>
    public class GetChargePlans : ModuleBase<NoParamRequest, GetChargePlansResponse>
    {
        public GetChargePlans() { }
    }
}
