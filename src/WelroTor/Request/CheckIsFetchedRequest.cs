/*
 * Sent by CheckIsFetched; the field names id and redpack_type become JSON keys beside token.
 */
namespace WelroTor.Request {
    public class CheckIsFetchedRequest : WelroTorRequest {
        public int id;
        public int redpack_type;
    }
}
