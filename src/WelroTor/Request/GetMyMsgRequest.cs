/*
 * Adds the paging keys offset and limit to the base request.
 */
namespace WelroTor.Request {
    public class GetMyMsgRequest : WelroTorRequest {
        public int offset;
        public int limit;
    }
}
