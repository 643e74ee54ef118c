namespace WelroTor.Response {
    /// <summary>
    /// status is a string here ("1" success, "-1", "-2"), unlike the int status elsewhere.
    /// </summary>
    public class SetKLRedpackResponseData {
        public string status;
        public string msg;
        public ClusterIndex cluster_index;
        public GetKLRedpackListResponseData redpack_info;
    }
}
