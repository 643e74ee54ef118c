using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    /// <summary>
    /// The answer carries status as a string, see SetKLRedpackResponseData. A bury changes the role, so it
    /// announces RoleInfo like UpdateProfile.
    /// </summary>
    [NeedRefreshRoleInfo]
    public class SetKlRedpack : ModuleBase<SetKlRedpackRequest, SetKlRedpackResponse>
    {
        public SetKlRedpack() { }
    }
}
