/*
 * Response whose data is a plain string next to the integer code.
 */
namespace WelroTor.Response {
    public class LogOutResponse : WelroTorResponse {
        public int code;
        public string data;
    }
}
