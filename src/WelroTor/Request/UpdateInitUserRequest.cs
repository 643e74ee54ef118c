namespace WelroTor.Request {
    /// <summary>
    /// The only caller sends sn as an empty string.
    /// </summary>
    public class UpdateInitUserRequest : WelroTorRequest {
        public string nickname;
        public string sn;
        public int gender;
    }
}
