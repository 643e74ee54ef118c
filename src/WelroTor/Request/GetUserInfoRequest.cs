namespace WelroTor.Request {
    /// <summary>
    /// uid 0 (left unset) asks for the signed-in user.
    /// </summary>
    public class GetUserInfoRequest : WelroTorRequest {
        public int uid;
    }
}
