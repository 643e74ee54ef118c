using System;

/// <summary>
/// The WeChat profile from the sharing SDK. Public fields, so JsonUtility and the inspector can store it.
/// </summary>
[Serializable]
public class WeChatUser
{
    public string openid;
    public string unionid;
    public string nickname;
    public string headimgurl;

    /// <summary>1 male, 2 female, as WeChat sends it.</summary>
    public int sex;
}
