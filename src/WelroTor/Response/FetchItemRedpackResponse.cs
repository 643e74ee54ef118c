namespace WelroTor.Response {
    public class FetchItemRedpackResponse : WelroTorResponse {
        public int code;
        public FetchItemRedpackResponseData data;
    }

    /// <summary>
    /// item is the backpack item won; null when nothing was won.
    /// </summary>
    public class FetchItemRedpackResponseData {
        public int status;
        public string msg;
        public BackpackItem item;
    }
}
