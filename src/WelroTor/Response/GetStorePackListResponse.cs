/*
 * Answer listing store groups; each pack holds GetNearbyStoresResponseData points, which mark
 * themselves Store when built.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetStorePackListResponse : WelroTorResponse {
        public int code;
        public List<GetStorePackListData> data;
    }

    public class GetStorePackListData : GetPackListResponseDataBase {
        public List<GetNearbyStoresResponseData> packList;
    }
}
