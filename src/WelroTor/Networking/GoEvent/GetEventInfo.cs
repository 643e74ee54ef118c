/*
 * Posts GetEventInfoRequest to GoEvent/GetEventInfo and parses the answer as GetEventInfoResponse.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoEvent
{
    public class GetEventInfo : ModuleBase<GetEventInfoRequest, GetEventInfoResponse>
    {
        public GetEventInfo() { }
    }
}
