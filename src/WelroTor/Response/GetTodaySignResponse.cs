/*
 * Response whose data holds three integers, sign_day, sign_exp and sign_show, each 0 unless set.
 */
namespace WelroTor.Response {
    public class GetTodaySignResponse : WelroTorResponse {
        public int code;
        public GetTodaySignResponseData data;
    }
    
    public class GetTodaySignResponseData {
        public int sign_day;
        public int sign_exp;
        public int sign_show;
    }
}
