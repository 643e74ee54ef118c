/*
 * Response whose data holds a status and a TagType list, shaped like GetTagTemplatesResponseData
 * but a separate type.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class RandTagsResponse : WelroTorResponse {
        public int code;
        public RandTagsResponseData data;
    }

    public class RandTagsResponseData {
        public int status;
        public List<TagType> tags;
    }
}
