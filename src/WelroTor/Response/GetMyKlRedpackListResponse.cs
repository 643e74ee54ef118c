/*
 * Response whose data is a list of records that repeat the fields of GetKLRedpackInfoResponseData
 * except is_sockpuppet and sockpuppet_type.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetMyKlRedpackListResponse : WelroTorResponse {
        public int code;
        public List<GetMyKLRedpackListResponseData> data;
    }

    public class GetMyKLRedpackListResponseData {
        public int redpack_id;
        public int user_id;
        public int count;
        public int total_kl_money;
        public int create_time;
        public string keyword;

        public double longitude;
        public double latitude;

        public int redpack_type;
        public int is_encrypt;

        /// <summary>
        /// These three fields are the ones GetKLRedpackInfoResponseData lacks; unlike that class,
        /// nothing here has an explicit initialiser.
        /// </summary>
        public string transfer_code;
        public int fetched_user_num;
        public int remain_kl_money;    
    }
}
