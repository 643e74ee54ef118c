/*
 * Response pairing an integer code with a GetUserInfoResponseData payload.
 */
namespace WelroTor.Response {
    public class GetUserInfoResponse : WelroTorResponse {
        public int code;
        public GetUserInfoResponseData data;
    }
}
