/*
 * Response whose data holds two strings, event_image_link and event_url, null until assigned.
 */
namespace WelroTor.Response {
    public class GetEventInfoResponse : WelroTorResponse {
        public int code;
        public GetEventInfoResponseData data;
    }
    
    public class GetEventInfoResponseData {
        public string event_image_link;
        public string event_url;
    }
}
