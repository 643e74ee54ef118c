/*
 * Request payload with mobile and pwd strings, both null unless assigned.
 */
namespace WelroTor.Request {
    public class LoginByKlMobileRequest : WelroTorRequest {
        public string mobile;
        public string pwd;
    }
}
