/*
 * Response whose data is a single integer next to the integer code.
 */
namespace WelroTor.Response {
    public class GetFetchedResponse : WelroTorResponse {
        public int code;
        public int data;
    }
}
