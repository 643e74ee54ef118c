/*
 * Answers of the backpack calls, each a code plus data: the whole backpack, one item, the
 * capacity, or a simple result for the full check. BackpackItem and BackpackQuantity are shared
 * types, so the full backpack answer nests the same item and capacity shapes that the single-item
 * and quantity answers return on their own.
 */
using System.Collections.Generic;

namespace WelroTor.Response {
    public class GetUserBackpackResponse : WelroTorResponse {
        public int code;
        public UserBackpackInfor data;
    }

    public class GetBackpackItemInfoResponse : WelroTorResponse {
        public int code;
        public BackpackItem data;
    }

    public class GetBackpackItemQuantityResponse : WelroTorResponse {
        public int code;
        public BackpackQuantity data;
    }

    public class CheckBackpackIsFullResponse : WelroTorResponse {
        public int code;
        public SimpleResponseData data;
    }

    /// <summary>
    /// backpackList may be null when the backpack is empty.
    /// </summary>
    public class UserBackpackInfor {
        public List<BackpackItem> backpackList;
        public BackpackQuantity backpackQuantity;
    }

    public class BackpackItem {
        public string itemName;
        public string itemDesc;
        public string imageUrl;
    }

    public class BackpackQuantity {
        public int maxBackpackQuantity;
    }
}
