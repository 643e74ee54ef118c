namespace WelroTor.Response {
    /// <summary>
    /// One red packet on the map, and the base of the other point kinds (store, message, item), which
    /// reuse its id, owner, position and text fields. Amounts are in hundredths.
    /// </summary>
    public class GetKLRedpackListResponseData : MapInfoPointResponseDataBase {
        public int redpack_id;
        public int user_id;
        public int count;
        public int remain_count;
        public int total_kl_money;
        public int create_time;
        public string keyword;

        /// <summary>
        /// BD-09 as sent; the map converts them to WGS-84 in place.
        /// </summary>
        public double latitude;
        public double longitude;

        public int redpack_type;
        public int is_encrypt;
        public int is_sockpuppet;

        public string nickname;
        public string avatar;
        public string content;

        /// <summary>
        /// Not sent by the server; set by the constructors of the subclasses.
        /// </summary>
        public MapInfoPointType pointType = MapInfoPointType.Redpack;
    }
}
