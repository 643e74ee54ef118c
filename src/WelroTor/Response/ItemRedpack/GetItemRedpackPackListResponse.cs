/*
 * Answer listing item-pack groups; each pack holds GetItemMsg points, which set their kind to
 * Coupon.
 */
using System.Collections.Generic;

namespace WelroTor.Response.ItemRedpack {
    public class GetItemRedpackPackListResponse : WelroTorResponse {
        public int code;
        public List<GetItemPackListData> data;
    }

    public class GetItemPackListData : GetPackListResponseDataBase {
        public List<GetItemMsg> packList;
    }
}
