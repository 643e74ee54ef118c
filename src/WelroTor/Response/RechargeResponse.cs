/*
 * Response whose data holds status, msg and a wxPayData string.
 */
namespace WelroTor.Response {
    public class RechargeResponse : WelroTorResponse {
        public int code;
        public RechargeResponseData data;
    }

    public class RechargeResponseData {
        public int status;
        public string msg;
        public string wxPayData;
    }
}
