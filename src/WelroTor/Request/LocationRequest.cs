namespace WelroTor.Request {
    /// <summary>
    /// Position the nearby pack lists are asked around; made by GPS_Extension.MakeLocationRequest.
    /// </summary>
    public class LocationRequest : WelroTorRequest {
        public double latitude;
        public double longitude;
    }
}
