/*
 * Answer listing message groups; each pack at one place holds the GetLocationMsg points there,
 * which mark themselves Msg.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetLocationMsgPackListResponse : WelroTorResponse {
        public int code;
        public List<GetLocationMsgPackListData> data;
    }

    public class GetLocationMsgPackListData : GetPackListResponseDataBase {
        public List<GetLocationMsg> packList;
    }
}
