/*
 * Response with a tag node of tagId and tagName plus a subTags list of TagType, so nesting stops
 * one level deep.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class UserTagsResponse : WelroTorResponse {
        public int code;
        public UserTagsResponseData data;
    }

    public class UserTagsResponseData {
        public int tagId;
        public string tagName;
        public List<TagType> subTags;
    }
}
