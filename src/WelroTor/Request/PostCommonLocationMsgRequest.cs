/*
 * Sends a position, as latitude and longitude, together with a text content.
 */
namespace WelroTor.Request {
    public class PostCommonLocationMsgRequest : WelroTorRequest {
        public double latitude;
        public double longitude;
        public string content;
    }
}
