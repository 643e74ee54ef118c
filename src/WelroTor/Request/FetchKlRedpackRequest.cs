namespace WelroTor.Request {
    /// <summary>
    /// id is the redpack_id; keyword is what the player typed.
    /// </summary>
    public class FetchKlRedpackRequest : WelroTorRequest {
        public int id;
        public double latitude;
        public double longitude;
        public string keyword;
    }
}
