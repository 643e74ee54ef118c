using Newtonsoft.Json;

namespace WelroTor.Response {
    /// <summary>
    /// A group of points around one place; each pack-list answer has its own subclass.
    /// </summary>
    public abstract class GetPackListResponseDataBase : MapInfoPointResponseDataBase {
        public double latitude;
        public double longitude;

        /// <summary>
        /// Computed from the position truncated to five decimals, as the map marker of a pack does,
        /// so a pack and its marker have the same Id. Never sent.
        /// </summary>
        [JsonIgnore]
        public long Id {
            get { return (long)(latitude * 100000) * 100000000 + (long)(longitude * 100000); }
        }
    }
}
