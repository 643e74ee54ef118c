/*
 * Response with an integer code and data giving id, realname and a double balance.
 */
namespace WelroTor.Response {
    public class GetAccountInfoResponse : WelroTorResponse {
        public int code;
        public GetAccountInfoResponseData data;
    }

    public class GetAccountInfoResponseData {
        public int id;
        public string realname;
        public double balance;
    }
}
