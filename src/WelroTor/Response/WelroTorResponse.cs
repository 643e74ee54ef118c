/*
 * Empty base class that the top-level response types derive from; their data classes do not.
 */
namespace WelroTor.Response {
    public class WelroTorResponse {
    }
}
