/*
 * Response carrying one privileges record made of integer limits and switches.
 */
namespace WelroTor.Response {
    public class GetPrivilegesResponse : WelroTorResponse {
        public int code;
        public GetPrivilegesResponseData data;
    }

    public class GetPrivilegesResponseData {
        public int user_id;

        public int allow_encrypt;
        public int max_energy;

        public int redpack_maxnum;
        public int redpack_distance;
        public int tickets_maxnum;
        public int share_times;

        /// <summary>
        /// next_level and max_level reuse this same type, so each nested record can hold further
        /// nested records or be null.
        /// </summary>
        public GetPrivilegesResponseData next_level;
        public GetPrivilegesResponseData max_level;
    }
}
