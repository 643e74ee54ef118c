/*
 * Response whose data is a single double value next to the integer code.
 */
namespace WelroTor.Response {
    public class GetDeductibleRateResponse : WelroTorResponse {
        public int code;
        public double data;
    }
}
