namespace WelroTor.Response {
    /// <summary>
    /// status -1 means the packet can no longer be fetched by this player.
    /// </summary>
    public class CheckIsFetchedResponse : WelroTorResponse {
        public int code;
        public SimpleResponseData data;
    }
}
