/*
 * Request payload that carries only a single integer id field.
 */
namespace WelroTor.Request {
    public class CallSockpuppetAddFeedRequest : WelroTorRequest {
        public int id;
    }
}
