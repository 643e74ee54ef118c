/*
 * Answer to a share report: a code and a simple result.
 */
namespace WelroTor.Response {
    public class ShareSuccessResponse : WelroTorResponse {
        public int code;
        public SimpleResponseData data;
    }
}
