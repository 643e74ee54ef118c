namespace WelroTor.Request {
    /// <summary>
    /// total is in hundredths; encrypt is 1 for a packet that needs its keyword.
    /// </summary>
    public class SetKlRedpackRequest : WelroTorRequest {
        public double latitude;
        public double longitude;
        public int count;
        public int total;
        public string keyword;
        public int encrypt;
    }
}
