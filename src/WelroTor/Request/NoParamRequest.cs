/*
 * Request subclass that declares no fields of its own beyond the base type.
 */
namespace WelroTor.Request {
    public class NoParamRequest : WelroTorRequest {
    }
}
