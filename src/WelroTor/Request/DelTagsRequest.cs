namespace WelroTor.Request {
    /// <summary>
    /// tagId is an int here, while UpdateTagsRequest sends its ids as one string.
    /// </summary>
    public class DelTagsRequest : WelroTorRequest {
        public int tagId;
    }
}
