namespace WelroTor.Request {
    /// <summary>
    /// id is the redpack_id of the item pack.
    /// </summary>
    public class FetchItemRedpackRequest : WelroTorRequest {
        public int id;
        public double latitude;
        public double longitude;
    }
}
