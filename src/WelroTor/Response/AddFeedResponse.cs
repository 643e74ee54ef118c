/*
 * Response pairing an integer code with a data object holding status, msg and feed_id.
 */
namespace WelroTor.Response {
    public class AddFeedResponse : WelroTorResponse {
        public int code;
        public AddFeedResponseData data;
    }

    public class AddFeedResponseData {
        public int status;
        public string msg;
        public int feed_id;
    }
}
