/*
 * Response whose data is a single integer alongside the integer code.
 */
namespace WelroTor.Response {
    public class GetMissKlRedpackResponse : WelroTorResponse {
        public int code;
        public int data;
    }
}
