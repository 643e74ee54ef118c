/*
 * Request payload that holds a single integer storeId field.
 */
namespace WelroTor.Request {
    public class GetStoreTagsRequest : WelroTorRequest {
        public int storeId;
    }
}
