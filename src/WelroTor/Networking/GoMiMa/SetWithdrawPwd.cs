/*
 * Posts SetWithdrawPwdRequest to GoMiMa/SetWithdrawPwd; the answer parses as
 * SetWithdrawPwdResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoMiMa
{
    public class SetWithdrawPwd : ModuleBase<SetWithdrawPwdRequest, SetWithdrawPwdResponse>
    {
        public SetWithdrawPwd() { }
    }
}
