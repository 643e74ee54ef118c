namespace WelroTor.Request {
    /// <summary>
    /// sn is sent as a string although tickets list it as an int.
    /// </summary>
    public class ValidTicketRequest : WelroTorRequest {
        public string sn;
    }
}
