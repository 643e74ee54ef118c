/*
 * Response whose data holds only one integer status field.
 */
namespace WelroTor.Response {
    public class UpdateProfileResponse : WelroTorResponse {
        public int code;
        public UpdateProfileResponseData data;
    }

    public class UpdateProfileResponseData {
        public int status;
    }
}
