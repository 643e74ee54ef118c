/*
 * Sends GetTransferListRequest to GoPay/GetTransferList and parses GetTransferListResponse from
 * the answer.
 */
using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoPay
{
    public class GetTransferList : ModuleBase<GetTransferListRequest, GetTransferListResponse>
    {
        public GetTransferList() { }
    }
}
