/*
 * Response whose data is a list of TagType entries plus an integer code.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetSubTagsResponse : WelroTorResponse {
        public int code;
        public List<TagType> data;
    }
}
