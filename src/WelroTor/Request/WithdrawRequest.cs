namespace WelroTor.Request {
    /// <summary>
    /// amount is in hundredths.
    /// </summary>
    public class WithdrawRequest : WelroTorRequest {
        public int amount;
        public string pwd;
        public string realname;
    }
}
