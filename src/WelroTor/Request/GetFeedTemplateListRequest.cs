/*
 * Adds two paging keys, offset and limit, to the base request.
 */
namespace WelroTor.Request {
    public class GetFeedTemplateListRequest : WelroTorRequest {
        public int offset;
        public int limit;
    }
}
