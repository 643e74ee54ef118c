namespace WelroTor.Request {
    /// <summary>
    /// Lower-case a, unlike KeepAlivedResponse.
    /// </summary>
    public class KeepalivedRequest : WelroTorRequest {
        public double latitude;
        public double longitude;
    }
}
