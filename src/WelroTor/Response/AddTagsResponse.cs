/*
 * Response holding an integer code and data with status, msg and a TagType list, which is null
 * unless assigned.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class AddTagsResponse : WelroTorResponse {
        public int code;
        public AddTagsResponseData data;
    }

    public class AddTagsResponseData {
        public int status;
        public string msg;
        public List<TagType> tags;
    }
}
