/*
 * Response pairing an integer code with a list of TagType entries.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetTagCatalogsResponse : WelroTorResponse {
        public int code;
        public List<TagType> data;
    }
}
