/*
 * Sends one key, profile, holding the profile text as a string.
 */
namespace WelroTor.Request {
    public class UpdateProfileRequest : WelroTorRequest {
        public string profile;
    }
}
