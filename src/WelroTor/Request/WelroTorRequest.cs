namespace WelroTor.Request {
    /// <summary>
    /// Base of every request. Its public fields, and those of subclasses, are the keys sent; the
    /// token is added by ModuleBase.
    /// </summary>
    public class WelroTorRequest {
    }
}
