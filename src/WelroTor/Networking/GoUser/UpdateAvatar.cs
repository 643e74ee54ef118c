/*
 * Pairs UpdateAvatarRequest with UpdateAvatarResponse; ModuleBase supplies everything else.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class UpdateAvatar : ModuleBase<UpdateAvatarRequest,UpdateAvatarResponse>
    {
        public UpdateAvatar() { }
    }
}
