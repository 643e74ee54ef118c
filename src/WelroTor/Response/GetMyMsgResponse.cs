/*
 * Response whose data is a list of messages, each with id, timeline, from and to uids and
 * usernames, content and from_uid_avatar.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetMyMsgResponse : WelroTorResponse {
        public int code;
        public List<GetMyMsgResponseData> data;
    }

    public class GetMyMsgResponseData {
        public int id;
        public int timeline;
        public int from_uid;
        public int to_uid;
        public string to_username;
        public string from_username;
        public string content;
        public string from_uid_avatar;
    }
}
