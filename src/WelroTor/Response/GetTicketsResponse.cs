/*
 * Response whose data is a list of entries, each with an integer id and sn.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetTicketsResponse : WelroTorResponse {
        public int code;
        public List<GetTicketsResponseData> data;
    }

    public class GetTicketsResponseData {
        public int id;
        public int sn;
    }
}
