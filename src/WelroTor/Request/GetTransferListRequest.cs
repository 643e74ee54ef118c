namespace WelroTor.Request {
    /// <summary>
    /// page starts at 1.
    /// </summary>
    public class GetTransferListRequest : WelroTorRequest {
        public int page;
        public int size;
    }
}
