/// <summary>
/// The WeChat Pay app payment request that the server signs for a top-up (the JSON string
/// RechargeResponseData.wxPayData), handed to Buy.Pay. Field names are the JSON keys.
/// </summary>
public class WXPayData
{
    public string appid;
    public string partnerid;
    public string prepayid;
    public string package;
    public string noncestr;
    public string timestamp;
    public string sign;
}
