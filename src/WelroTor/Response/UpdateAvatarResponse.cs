/*
 * Response whose data holds an integer status and an avatar string.
 */
namespace WelroTor.Response {
    public class UpdateAvatarResponse : WelroTorResponse {
        public int code;
        public UpdateAvatarResponseData data;
    }

    public class UpdateAvatarResponseData {
        public int status;
        public string avatar;
    }
}
