/*
 * Request payload that carries an integer id and an integer secounds value.
 */
namespace WelroTor.Request {
    public class CallSockpuppetFetchRequest : WelroTorRequest {
        public int id;
        public int secounds;
    }
}
