/*
 * Posts its own PostCommonLocationMsgRequest to GoLocationMsg/PostCommonLocationMsg, unlike the
 * pack lists, which share LocationRequest.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoLocationMsg
{
    public class PostCommonLocationMsg : ModuleBase<PostCommonLocationMsgRequest, PostCommonLocationMsgResponse>
    {
        public PostCommonLocationMsg() { }
    }
}
