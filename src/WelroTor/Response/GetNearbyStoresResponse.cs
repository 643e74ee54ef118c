/*
 * Response with an integer code and a list of GetNearbyStoresResponseData entries.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetNearbyStoresResponse : WelroTorResponse {
        public int code;
        public List<GetNearbyStoresResponseData> data;
    }
}
