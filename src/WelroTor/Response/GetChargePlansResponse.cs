/*
 * Response whose data is a list of plans, each with an integer id, a double fee and an integer
 * kl_money.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetChargePlansResponse : WelroTorResponse {
        public int code;
        public List<GetChargePlansResponseData> data;
    }

    public class GetChargePlansResponseData {
        public int id;
        public double fee;
        public int kl_money;
    }
}
