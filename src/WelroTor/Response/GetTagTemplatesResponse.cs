/*
 * Response whose data holds an integer status and a list of TagType entries.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetTagTemplatesResponse : WelroTorResponse {
        public int code;
        public GetTagTemplatesResponseData data;
    }

    public class GetTagTemplatesResponseData {
        public int status;
        public List<TagType> tags;
    }
}
