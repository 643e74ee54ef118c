// Stand-in for the WeChat Pay bridge (the Buy class of the native payment plug-in), not the real library.
// Payment is billing and is not rebuilt: the stand-in never pays, reports the payment as not made and
// changes no balance.
using UnityEngine;

public class Buy
{
    /// <summary>Asks WeChat to pay the order; the stand-in answers unpaid (false).</summary>
    public static bool Pay(WXPayData data)
    {
        Debug.LogWarning("WeChat Pay is not available here: the order was not paid.");
        return false;
    }
}
