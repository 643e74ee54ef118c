/*
 * Response whose data holds status, msg and a nested UserTagsResponseData under tags.
 */
namespace WelroTor.Response {
    public class UpdateTagsResponse : WelroTorResponse {
        public int code;
        public UpdateTagsResponseData data;
    }

    public class UpdateTagsResponseData {
        public int status;
        public string msg;
        public UserTagsResponseData tags;
    }
}
