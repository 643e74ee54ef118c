/*
 * Binds UpdateInitUserRequest to UpdateInitUserResponse through ModuleBase; the empty constructor
 * adds no behaviour of its own.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoUser
{
    public class UpdateInitUser:ModuleBase<UpdateInitUserRequest,UpdateInitUserResponse>
	{
        public UpdateInitUser() { }
    }
}
