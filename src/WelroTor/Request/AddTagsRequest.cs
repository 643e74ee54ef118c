namespace WelroTor.Request {
    /// <summary>
    /// pid is the top tag; tagName holds the new sub-tag names separated by commas.
    /// </summary>
    public class AddTagsRequest : WelroTorRequest {
        public int pid;
        public string tagName;
    }
}
