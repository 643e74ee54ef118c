namespace WelroTor.Request {
    /// <summary>
    /// code is the captcha sent to the phone.
    /// </summary>
    public class UpdatePayPhoneRequest : WelroTorRequest {
        public string phone;
        public string code;
    }
}
