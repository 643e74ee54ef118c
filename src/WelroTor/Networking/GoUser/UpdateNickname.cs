/*
 * Pairs UpdateNicknameRequest with UpdateNicknameResponse; behaviour is inherited from ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class UpdateNickname : ModuleBase<UpdateNicknameRequest,UpdateNicknameResponse>
    {
        public UpdateNickname() { }
    }
}
