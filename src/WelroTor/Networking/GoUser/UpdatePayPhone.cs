/*
 * Binds UpdatePayPhoneRequest to UpdatePayPhoneResponse; ModuleBase does all the work.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class UpdatePayPhone : ModuleBase<UpdatePayPhoneRequest,UpdatePayPhoneResponse>
    {
        public UpdatePayPhone() { }
    }
}
