/*
 * Response whose data holds status, msg, a token string and an integer first value.
 */
namespace WelroTor.Response {
    public class LoginByWechatResponse : WelroTorResponse {
        public int code;
        public LoginByWechatResponseData data;
    }

    public class LoginByWechatResponseData {
        public int status;
        public string msg;
        public string token;
        public int first;
    }
}
