/*
 * Pairs GetTicketsRequest with GetTicketsResponse; nothing is added beyond ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class GetTickets : ModuleBase<GetTicketsRequest, GetTicketsResponse>
    {
        public GetTickets() { }
    }
}
