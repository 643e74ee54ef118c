/*
 * Response with an integer code and a list of GetKLRedpackListResponseData entries.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetKlRedpackListResponse : WelroTorResponse {
        public int code;
        public List<GetKLRedpackListResponseData> data;
    }
}
