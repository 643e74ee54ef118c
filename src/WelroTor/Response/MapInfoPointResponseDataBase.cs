namespace WelroTor.Response {
    /// <summary>
    /// Common base of everything a map point can show: single points and the packs grouping them.
    /// </summary>
    public abstract class MapInfoPointResponseDataBase {
    }
}
