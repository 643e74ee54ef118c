namespace WelroTor.Request {
    /// <summary>
    /// id is the redpack_id.
    /// </summary>
    public class GetFeedsByRedpackIDRequest : WelroTorRequest {
        public int id;
    }
}
