/*
 * Response with one store record of id, avatar, address, lat and lng doubles, a redpack count and
 * nested tags.
 */
namespace WelroTor.Response {
    public class GetStoreInfoResponse : WelroTorResponse {
        public int code;
        public GetStoreInfoResponseData data;
    }

    public class GetStoreInfoResponseData {
        public int id;
        public string avatar;
        public string address;

        public double lat;
        public double lng;

        public int store_redpack_count;

        public UserTagsResponseData tags;

        /// <summary>
        /// name is an auto-property, while every other member here is a public field.
        /// </summary>
        public string name { get; set; }
    }
}
