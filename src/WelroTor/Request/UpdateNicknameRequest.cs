/*
 * Sends one key, nickname, holding the new name as a string.
 */
namespace WelroTor.Request {
    public class UpdateNicknameRequest : WelroTorRequest {
        public string nickname;
    }
}
