/*
 * Declares four backpack calls, each binding a request type to a response type through ModuleBase.
 * Three of them share GetUserBackpackRequest and differ only in the response they produce; the
 * full-backpack check uses its own request type.
 */
using Facebook.MiniJSON;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGo.Utility;
using KoalaGo.Utility.Parser;

namespace WelroTor.Networking.GoUser.Backpack
{
    public class GetUserBackpack:ModuleBase<GetUserBackpackRequest,GetUserBackpackResponse>
    {
        public GetUserBackpack() { }
    }

    public class GetBackpackItemInfo : ModuleBase<GetUserBackpackRequest,GetBackpackItemInfoResponse>
    {
        public GetBackpackItemInfo() { }
    }

    public class GetBackpackItemQuantity : ModuleBase<GetUserBackpackRequest,GetBackpackItemQuantityResponse>
    {
        public GetBackpackItemQuantity() { }
    }

    public class CheckBackpackIsFull :ModuleBase<CheckBackpackIsFullRequest,CheckBackpackIsFullResponse> 
    {
        public CheckBackpackIsFull() { }
    }
}
