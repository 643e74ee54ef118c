/*
 * Posts RechargeRequest to GoPay/Recharge; the answer parses as RechargeResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    public class Recharge : ModuleBase<RechargeRequest, RechargeResponse>
    {
        public Recharge() { }
    }
}
