namespace WelroTor.Response {
    /// <summary>
    /// Centre (BD-09) of the place group a new packet or message joined.
    /// </summary>
    public class ClusterIndex {
        public double latitude;
        public double longitude;
    }
}
