/*
 * Response whose data holds four integers: level, physical, exp and next_level_need.
 */
namespace WelroTor.Response {
    public class GetUserLevelInfoResponse : WelroTorResponse {
        public int code;
        public GetUserLevelInfoResponseData data;
    }

    public class GetUserLevelInfoResponseData {
        public int level;
        public int physical;
        public int exp;
        public int next_level_need;
    }
}
