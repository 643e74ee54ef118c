/*
 * Binds ValidTicketRequest to ValidTicketResponse; behaviour lives entirely in ModuleBase.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoUser
{
    public class ValidTicket:ModuleBase<ValidTicketRequest, ValidTicketResponse> 
    {
        public ValidTicket() { }
    }
}
