namespace WelroTor.Request {
    /// <summary>
    /// id is the feed_id.
    /// </summary>
    public class GetFeedByFeedIDRequest : WelroTorRequest {
        public int id;
    }
}
