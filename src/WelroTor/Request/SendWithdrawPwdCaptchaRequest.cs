/*
 * Request payload that holds one phone string, which is null until set.
 */
namespace WelroTor.Request {
    public class SendWithdrawPwdCaptchaRequest : WelroTorRequest {
        public string phone;
    }
}
