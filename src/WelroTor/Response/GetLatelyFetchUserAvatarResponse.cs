/*
 * Response whose data is a list of string user_id and avatar pairs; user_id is a string here,
 * unlike the integer user_id fields elsewhere.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetLatelyFetchUserAvatarResponse : WelroTorResponse {
        public int code;
        public List<GetLatelyFetchUserAvatarResponseData> data;
    }

    public class GetLatelyFetchUserAvatarResponseData {
        public string user_id;
        public string avatar;
    }
}
