/*
 * Response pairing an integer code with a SimpleResponseData status and msg.
 */
namespace WelroTor.Response {
    public class UpdateFeedResponse : WelroTorResponse {
        public int code;
        public SimpleResponseData data;
    }
}
