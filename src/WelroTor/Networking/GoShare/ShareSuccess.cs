/*
 * Posts ShareSuccessRequest to GoShare/ShareSuccess; the answer parses as ShareSuccessResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoShare
{
    public class ShareSuccess : ModuleBase<ShareSuccessRequest, ShareSuccessResponse>
    {
        public ShareSuccess() { }
    }
}
