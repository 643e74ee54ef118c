namespace WelroTor.Request {
    /// <summary>
    /// id is the feed_id.
    /// </summary>
    public class UpdateFeedRequest : WelroTorRequest {
        public int id;
        public string content;
    }
}
