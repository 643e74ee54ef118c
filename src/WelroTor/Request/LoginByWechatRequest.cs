namespace WelroTor.Request {
    /// <summary>
    /// openId and unionId are camelCase with a capital I, unlike the WeChat profile keys.
    /// </summary>
    public class LoginByWechatRequest : WelroTorRequest {
        public string avatar;
        public int gender;
        public string nickname;
        public string openId;
        public string unionId;
    }
}
