using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetKlRedpackPackListResponse : WelroTorResponse {
        public int code;
        public List<GetKlRedpackPackListResponseData> data;
    }

    /// <summary>
    /// Red packets around one place. Kl here, KL in the element type. The map also keeps its merged
    /// groups of every kind in this type.
    /// </summary>
    public class GetKlRedpackPackListResponseData : GetPackListResponseDataBase {
        public List<GetKLRedpackListResponseData> packList;

        /// <summary>
        /// Set by the map when the group got a new entry; not sent by the server.
        /// </summary>
        public bool pIsDataChange;
    }
}
