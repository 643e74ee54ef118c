namespace WelroTor.Response {
    /// <summary>
    /// Kind of a map point. Regular and Redpack are the same value 0, so code comparing with 0 or
    /// with either name means a red packet. The server does not send it; each data type sets its
    /// own kind in its constructor.
    /// </summary>
    public enum MapInfoPointType {
        Regular = 0,
        Redpack = 0,
        Store = 1,
        Msg = 2,
        Coupon = 3,
        RedpackList = 4
    }
}
