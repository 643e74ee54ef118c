namespace WelroTor.Response {
    /// <summary>
    /// A message left at a place; content is the text. msg_id is snake_case while the post answer
    /// calls it msgId.
    /// </summary>
    public class GetLocationMsg : GetKLRedpackListResponseData {
        public int msg_id;

        public GetLocationMsg() {
            pointType = MapInfoPointType.Msg;
        }
    }
}
