namespace WelroTor.Response {
    public class PostCommonLocationMsgResponse : WelroTorResponse {
        public int code;
        public PostCommonLocationMsgResponseData data;
    }

    /// <summary>
    /// msgId is camelCase here while the listed message calls it msg_id.
    /// </summary>
    public class PostCommonLocationMsgResponseData {
        public int status;
        public string msg;
        public ClusterIndex cluster_index;
        public int msgId;
    }
}
