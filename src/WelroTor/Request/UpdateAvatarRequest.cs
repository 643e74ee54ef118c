/*
 * Sends one key, avatar, as a string value.
 */
namespace WelroTor.Request {
    public class UpdateAvatarRequest : WelroTorRequest {
        public string avatar;
    }
}
