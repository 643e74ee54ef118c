/*
 * Carries no fields, so it adds no keys to the request.
 */
namespace WelroTor.Request {
    public class GetLatelyFetchUserAvatarRequest : WelroTorRequest {
    }
}
