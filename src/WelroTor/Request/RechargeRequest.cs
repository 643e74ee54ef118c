namespace WelroTor.Request {
    /// <summary>
    /// id is the id of the chosen charge plan.
    /// </summary>
    public class RechargeRequest : WelroTorRequest {
        public int id;
    }
}
