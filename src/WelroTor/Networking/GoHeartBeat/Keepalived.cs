using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoHeartBeat
{
    /// <summary>
    /// Lower-case a in the module and request, capital A in KeepAlivedResponse.
    /// </summary>
    public class Keepalived : ModuleBase<KeepalivedRequest, KeepAlivedResponse>
    {
        public Keepalived() { }
    }
}
