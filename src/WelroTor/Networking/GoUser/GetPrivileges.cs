/*
 * Binds GetPrivilegesRequest to GetPrivilegesResponse; ModuleBase supplies all behaviour.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class GetPrivileges : ModuleBase<GetPrivilegesRequest,GetPrivilegesResponse>
    {
        public GetPrivileges() { }
    }
}
