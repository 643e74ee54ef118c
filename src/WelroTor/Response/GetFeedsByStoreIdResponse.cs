using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetFeedsByStoreIdResponse : WelroTorResponse {
        public int code;
        public List<GetFeedsByStoreIdResponseData> data;
    }

    /// <summary>
    /// Store feeds name their fields user_avatar, add_time and user_id, where red packet feeds use
    /// avatar, create_time and uid.
    /// </summary>
    public class GetFeedsByStoreIdResponseData {
        public int feed_id;
        public int user_id;
        public string user_avatar;
        public string nickname;
        public string content;
        public int add_time;
    }
}
