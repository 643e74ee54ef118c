namespace WelroTor.Response {
    /// <summary>
    /// An item pack on the map; it is fetched like a red packet and uses only the inherited fields.
    /// </summary>
    public class GetItemMsg : GetKLRedpackListResponseData {
        public GetItemMsg() {
            pointType = MapInfoPointType.Coupon;
        }
    }
}
