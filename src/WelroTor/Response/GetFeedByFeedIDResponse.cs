/*
 * Response carrying one feed record with integer ids, create_time, content, avatar and nickname;
 * its data class has the same fields as GetFeedsByRedpackIDResponseData but is a separate type.
 */
namespace WelroTor.Response {
    public class GetFeedByFeedIDResponse : WelroTorResponse {
        public int code;
        public GetFeedByFeedIDResponseData data;
    }

    public class GetFeedByFeedIDResponseData {
        public int feed_id;
        public int uid;
        public int redpack_id;
        public int create_time;
        public string content;

        public string avatar;
        public string nickname;
    }
}
