namespace WelroTor.Request {
    /// <summary>
    /// storeId is camelCase like GetStoreTagsRequest.
    /// </summary>
    public class GetFeedsByStoreIdRequest : WelroTorRequest {
        public int storeId;
    }
}
