/*
 * Answer holding a code and a list of entries, each with one keyword string.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetRedpackKeywordTemplatesResponse : WelroTorResponse {
        public int code;
        public List<GetRedpackKeywordTemplatesResponseData> data;
    }

    public class GetRedpackKeywordTemplatesResponseData {
        public string keyword;
    }
}
