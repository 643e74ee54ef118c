using WelroTor.Request;
using WelroTor.Response;

namespace WelroTor.Networking.GoRedpack
{
    /// <summary>
    /// The answer carries status as a string, see SetKLRedpackResponseData.
    /// </summary>
    public class SetKlRedpack : ModuleBase<SetKlRedpackRequest, SetKlRedpackResponse>
    {
        public SetKlRedpack() { }
    }
}
