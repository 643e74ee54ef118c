/*
 * Response whose data holds an integer status and a nickname string.
 */
namespace WelroTor.Response {
    public class UpdateNicknameResponse : WelroTorResponse {
        public int code;
        public UpdateNicknameResponseData data;
    }

    public class UpdateNicknameResponseData {
        public int status;
        public string nickname;
    }
}
