namespace WelroTor.Request {
    /// <summary>
    /// code is the captcha sent by SendWithdrawPwdCaptcha.
    /// </summary>
    public class SetWithdrawPwdRequest : WelroTorRequest {
        public string code;
        public string phone;
        public string pwd;
    }
}
