/*
 * Response whose data carries a status and a nested UserTagsResponseData under tags.
 */
namespace WelroTor.Response {
    public class DelTagsResponse : WelroTorResponse {
        public int code;
        public DelTagsResponseData data;
    }

    public class DelTagsResponseData {
        public int status;
        public UserTagsResponseData tags;
    }
}
