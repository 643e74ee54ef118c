/*
 * Sends one key, phone, holding the number as a string.
 */
namespace WelroTor.Request {
    public class SendPhoneCaptchaRequest : WelroTorRequest {
        public string phone;
    }
}
