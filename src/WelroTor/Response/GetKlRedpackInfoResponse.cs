/*
 * Response carrying one record with ids, counts, amounts, a keyword, coordinates and several
 * integer type markers.
 */
namespace WelroTor.Response {
    public class GetKlRedpackInfoResponse : WelroTorResponse {
        public int code;
        public GetKLRedpackInfoResponseData data;
    }

    public class GetKLRedpackInfoResponseData {
        public int redpack_id;
        public int user_id;
        public int count;
        public int total_kl_money;
        public int create_time;
        public string keyword;

        public double longitude;
        public double latitude;
        
        /// <summary>
        /// These three explicit initialisers to 0 match the int default, which sockpuppet_type also
        /// gets without one.
        /// </summary>
        public int redpack_type = 0;
        public int is_encrypt = 0;
        public int is_sockpuppet = 0;
        public int sockpuppet_type;
    }
}
