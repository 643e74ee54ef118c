/*
 * Shared payload of an integer status and a msg string, reused by many responses here.
 */
namespace WelroTor.Response {
    public class SimpleResponseData {
        public int status;
        public string msg;
    }
}
