/*
 * Sends GetDeductibleRateRequest to GoPay/GetDeductibleRate and parses GetDeductibleRateResponse
 * from the answer.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    public class GetDeductibleRate : ModuleBase<GetDeductibleRateRequest, GetDeductibleRateResponse>
    {
        public GetDeductibleRate() { }
    }
}
