/*
 * Response whose data is a list of templates, each with an integer id, a content string and an
 * integer timeline.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetFeedTemplateListResponse : WelroTorResponse {
        public int code;
        public List<GetFeedTemplateListResponseData> data;
    }

    public class GetFeedTemplateListResponseData {
        public int id;
        public string content;
        public int timeline;
    }
}
