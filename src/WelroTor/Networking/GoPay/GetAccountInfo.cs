/*
 * Posts GetAccountInfoRequest to GoPay/GetAccountInfo; the answer parses into
 * GetAccountInfoResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    public class GetAccountInfo : ModuleBase<GetAccountInfoRequest, GetAccountInfoResponse>
    {
        public GetAccountInfo() { }
    }
}
