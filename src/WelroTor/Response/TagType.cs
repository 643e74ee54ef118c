/*
 * Tag entry with an integer tagId and a string tagName, shared by several responses.
 */
namespace WelroTor.Response {
    public class TagType {
        public int tagId;
        public string tagName;
    }
}
