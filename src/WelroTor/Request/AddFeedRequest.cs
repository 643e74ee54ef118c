/*
 * Request payload for adding a feed, carrying id, text content and coordinates.
 */
namespace WelroTor.Request {
    public class AddFeedRequest : WelroTorRequest {
        public int id;
        public string content;
        public double longitude;
        public double latitude;
    }
}
