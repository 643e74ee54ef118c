/*
 * Response with an integer code and a SimpleResponseData status-and-msg payload.
 */
namespace WelroTor.Response {
    public class UpdateInitUserResponse : WelroTorResponse {
        public int code;
        public SimpleResponseData data;
    }
}
