namespace WelroTor.Request {
    /// <summary>
    /// Shared by GetUserBackpack, GetBackpackItemInfo and GetBackpackItemQuantity. Has no fields
    /// of its own; anything sent comes only from the base request.
    /// </summary>
    public class GetUserBackpackRequest : WelroTorRequest {
    }
}
