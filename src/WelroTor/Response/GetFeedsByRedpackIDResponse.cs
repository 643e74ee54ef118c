/*
 * Response whose data is a list of feed records, field for field the same as
 * GetFeedByFeedIDResponseData but a distinct type, so a value of one cannot be assigned to the
 * other.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetFeedsByRedpackIDResponse : WelroTorResponse {
        public int code;
        public List<GetFeedsByRedpackIDResponseData> data;
    }

    public class GetFeedsByRedpackIDResponseData {
        public int feed_id;
        public int uid;
        public int redpack_id;
        public int create_time;
        public string content;

        public string avatar;
        public string nickname;
    }
}
