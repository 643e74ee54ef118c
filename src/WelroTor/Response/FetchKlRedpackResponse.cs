/*
 * Response with an integer code and data holding status, msg, feed_id and a double
 * fetched_kl_money amount.
 */
namespace WelroTor.Response {
    public class FetchKlRedpackResponse : WelroTorResponse {
        public int code;
        public FetchKLRedpackResponseData data;
    }

    public class FetchKLRedpackResponseData {
        public int status;
        public string msg;
        public int feed_id;
        public double fetched_kl_money;
    }
}
