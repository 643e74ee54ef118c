/*
 * Posts WithdrawRequest to GoPay/Withdraw; the answer parses as WithdrawResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    public class Withdraw : ModuleBase<WithdrawRequest, WithdrawResponse>
    {
        public Withdraw() { }
    }
}
