namespace WelroTor.Request {
    /// <summary>
    /// pid is the id of the top tag whose children are asked for.
    /// </summary>
    public class GetSubTagsRequest : WelroTorRequest {
        public int pid;
    }
}
