/*
 * Response whose data is a list of entries with double amount and balance, integer id, type and
 * log_time, and a log_title string.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetTransferListResponse : WelroTorResponse {
        public int code;
        public List<GetTransferListResponseData> data;
    }

    public class GetTransferListResponseData {
        public double amount;
        public int id;
        public double balance;
        public int type;
        public string log_title;
        public int log_time;
    }
}
