namespace WelroTor.Request {
    /// <summary>
    /// tagId is a string: one id, or several ids joined by commas such as "3,12,15". Also used by
    /// AddTagCatalog.
    /// </summary>
    public class UpdateTagsRequest : WelroTorRequest {
        public string tagId;
    }
}
