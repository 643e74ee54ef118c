namespace WelroTor.Response {
    /// <summary>
    /// A player's profile, the signed-in one or a red packet's owner.
    /// </summary>
    public class GetUserInfoResponseData {
        public int uid;
        public string nickname;
        public string avatar;
        public string profile;
        /// <summary>
        /// Empty or null until a phone is bound.
        /// </summary>
        public string phone;
        /// <summary>
        /// 1 is male, anything else female.
        /// </summary>
        public int gender;
        public int levelId;
        public int exp;
        public int physical;
        public int next_level_need;
        /// <summary>
        /// In hundredths.
        /// </summary>
        public int newuserMoney;
        /// <summary>
        /// The top tag with its sub-tags; null when none is chosen.
        /// </summary>
        public UserTagsResponseData tags;
        public string userAdImageUrl;
    }
}
