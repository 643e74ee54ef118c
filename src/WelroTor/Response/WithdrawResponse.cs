/*
 * Response whose data holds status, msg, an integer withdraw_kl_money and the double amounts
 * deductible_value and income_value.
 */
namespace WelroTor.Response {
    public class WithdrawResponse : WelroTorResponse {
        public int code;
        public WithdrawResponseData data;
    }

    public class WithdrawResponseData {
        public int status;
        public string msg;
        public int withdraw_kl_money;
        public double deductible_value;
        public double income_value;
    }
}
