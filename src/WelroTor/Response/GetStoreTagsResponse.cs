/*
 * Response whose data holds one topTag and a subTags list, both StoreTagType, which uses tag_id
 * and tag_name rather than TagType's tagId and tagName.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetStoreTagsResponse : WelroTorResponse {
        public int code;
        public GetStoreTagsResponseData data;
    }
    
    public class GetStoreTagsResponseData {
        public StoreTagType topTag;
        public List<StoreTagType> subTags;
    }

    public class StoreTagType {
        public int tag_id;
        public string tag_name;
    }
}
