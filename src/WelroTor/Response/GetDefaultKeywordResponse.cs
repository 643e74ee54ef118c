/*
 * Response whose data is a single string alongside the integer code.
 */
namespace WelroTor.Response {
    public class GetDefaultKeywordResponse : WelroTorResponse {
        public int code;
        public string data;
    }
}
