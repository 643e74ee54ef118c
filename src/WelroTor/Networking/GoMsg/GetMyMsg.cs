/*
 * Posts GetMyMsgRequest to GoMsg/GetMyMsg; the answer parses as GetMyMsgResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoMsg
{
    public class GetMyMsg : ModuleBase<GetMyMsgRequest, GetMyMsgResponse>
    {
        public GetMyMsg() { }
    }
}
