namespace WelroTor.Response {
    /// <summary>
    /// A store point. Its own position is lat and lng; latitude and longitude (inherited) place it in
    /// its pack. GetNearbyStoresResponse lists them too.
    /// </summary>
    public class GetNearbyStoresResponseData : GetKLRedpackListResponseData {
        public int id;
        public int store_id;
        public string name;
        public string address;
        public double lat;
        public double lng;
        public int store_redpack_count;

        public GetNearbyStoresResponseData() {
            pointType = MapInfoPointType.Store;
        }
    }
}
