/*
 * Response pairing an integer code with a SetKLRedpackResponseData payload.
 */
namespace WelroTor.Response {
    public class SetKlRedpackResponse : WelroTorResponse {
        public int code;
        public SetKLRedpackResponseData data;
    }
}
