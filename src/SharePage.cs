/*
 * Connects the ShareSDK component on the same GameObject to the app's WeChat login and share
 * flows. Start keeps one instance alive across scene loads through the static kept field and
 * registers the On* handlers as SDK callbacks. LoginButtonClicked either fetches WeChat user info
 * or asks for authorization, and a successful authorization also fetches user info. The user-info
 * callback saves the WeChat profile into Global and PlayerPrefsElite, then hands off to
 * StartPage.LoginByWeChat. A successful share is reported to the server, after which level info is
 * refreshed and either a level-up or an experience gain is shown.
 */
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;
using Newtonsoft.Json;
using WelroTor.Request;
using WelroTor.Response;
using System;

public class SharePage : MonoBehaviour
{
    //分享SDK工具类
    public cn.sharesdk.unity3d.ShareSDK ssdk;
    //调试模式
    public bool IsDebugMode;

    public WelroTor.Response.GetUserLevelInfoResponseData Userdata;

    // The SharePage kept alive across reloads of the start scene.
    private static SharePage kept;



    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            IsDebugMode = true;
        }
        // Written before the duplicate check, so a duplicate still sets Global.IsDebugMode from
        // its own value before destroying itself.
        Global.IsDebugMode = IsDebugMode;
        // A reload of the start scene (logout) brings another SharePage: the one kept alive goes on
        // receiving the callbacks, and the new one goes.
        if (kept != null && kept != this)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        // If no ShareSDK component is found this is null, and the handler assignments below throw.
        ssdk = GetComponent<cn.sharesdk.unity3d.ShareSDK>();
        //设置事件回调
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
    }

    public void LoginButtonClicked()
    {
        // When both checks pass it goes straight to fetching user info. Otherwise it authorizes,
        // and OnAuthResultHandler requests the user info on success.
        if (ssdk.IsClientValid(PlatformType.WeChat) && ssdk.IsAuthorized(PlatformType.WeChat))
        {
            ssdk.GetUserInfo(PlatformType.WeChat);
        }
        else
        {
            ssdk.Authorize(PlatformType.WeChat);
        }
    }


    /**
     * 授权返回结果的处理方法
     * @param reqID         请求的唯一标识
     * @param state         返回状态：Success=1,Fail=2,Cancel=3
     * @param type          平台类型
     * @param result        返回结果值(state==Fail时，包含的有异常信息)
     */

    public void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {

        if (state == ResponseState.Success)
        {

            print("authorize success !");

            //获取用户资料
            ssdk.GetUserInfo(PlatformType.WeChat);

        }
        else if (state == ResponseState.Fail)
        {

            print("fail! error code = " + result["error_code"] +
                "; error msg = " + result["error_msg"]);

        }
        else if (state == ResponseState.Cancel)
        {

            print("cancel !");

        }
    }

    /**
     * 获取授权用户资料的回调函数
     * @param reqID         请求的唯一标识
     * @param state         返回状态：Success=1,Fail=2,Cancel=3
     * @param type          平台类型
     * @param result        返回结果值(state==Fail时，包含的有异常信息)
     */
    void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            print(global::ShareSDK.ShareMiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + result["error_code"] +
                "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {

            print("cancel !");

        }
    }

    /**
     * 授权返回结果的处理方法
     * @param reqID         请求的唯一标识
     * @param state         返回状态：Success=1,Fail=2,Cancel=3
     * @param type          平台类型
     * @param result        返回结果值(state==Fail时，包含的有异常信息)
     */
    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {

        // Registered as authHandler. On success it always requests WeChat user info, whatever
        // platform type was reported.
        if (state == ResponseState.Success)
        {

            UnityEngine.Debug.Log("authorize success !" + "Platform :" + type);

            //获取用户资料
            ssdk.GetUserInfo(PlatformType.WeChat);

        }
        else if (state == ResponseState.Fail)
        {

            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] +
                "; error msg = " + result["msg"]);

        }
        else if (state == ResponseState.Cancel)
        {

            UnityEngine.Debug.Log("cancel !");

        }
    }

    /**
     * 获取授权用户资料的回调函数
     * @param reqID         请求的唯一标识
     * @param state         返回状态：Success=1,Fail=2,Cancel=3
     * @param type          平台类型
     * @param result        返回结果值(state==Fail时，包含的有异常信息)
     */
    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        UnityEngine.Debug.Log("Return State: " + state.ToString());
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("get user info result :");
            UnityEngine.Debug.Log(global::ShareSDK.ShareMiniJSON.jsonEncode(result));

            UnityEngine.Debug.Log("Get userInfo success !" + "Platform :" + type);

            UnityEngine.Debug.Log("打印信息");

            // Each `as string` yields null for a missing or non-string value.
            // Convert.ToInt32(null) gives 0, while a non-numeric string throws FormatException.
            Global.user = new WeChatUser()
            {
                headimgurl = result["headimgurl"] as string,
                nickname = result["nickname"] as string,
                openid = result["openid"] as string,
                unionid = result["unionid"] as string,
                sex = Convert.ToInt32(result["sex"] as string),
            };

            // Stored as JSON under the "wechatUser" key.
            PlayerPrefsElite.SetString("wechatUser", JsonUtility.ToJson(Global.user));
            // Example: sex "2" gives Female, while "1", a missing value (0) or any other number
            // gives Male.
            Global.Gender = Global.user.sex == 2 ? Gender.Female : Gender.Male;
            // Global.user must be filled first, because LoginByWeChat reads the avatar, nickname
            // and ids from it.
            StartPage.LoginByWeChat();
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] +
                "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {

            UnityEngine.Debug.Log("cancel !");

        }
    }

    /**
     * 分享返回结果的处理方法
     * @param reqID         请求的唯一标识
     * @param state         返回状态：Success=1,Fail=2,Cancel=3
     * @param type          平台类型
     * @param result        返回结果值(state==Fail时，包含的有异常信息)
     */
    public void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            UnityEngine.Debug.Log("share successfully - share result :");
            UnityEngine.Debug.Log(global::ShareSDK.ShareMiniJSON.jsonEncode(result));
            var request = new ShareSuccessRequest();
            new WelroTor.Networking.GoShare.ShareSuccess().Send(request, (shareresponse) =>
            {
                // Replaces the server's status with the SDK state. This branch runs only on
                // Success (1 per the doc comments), so the check below passes.
                shareresponse.data.status = (int)state;
                if (shareresponse.data.status == 1)
                {
                    // Level and experience are captured before UpdateRoleLevelInfo overwrites
                    // them, so the difference can be measured afterwards.
                    int oldLevel = Global.currentUserInfo.levelId;
                    int oldExp = Global.currentUserInfo.exp;
                    new WelroTor.Networking.GoUser.GetUserLevelInfo().Send(new WelroTor.Request.GetUserLevelInfoRequest(), (roleInfoResponse) =>
                    {

                        Global.UpdateRoleLevelInfo(roleInfoResponse.data);
                        // Example: old exp 120 and new exp 150 give expOffset 30, so ShowExpUp(30)
                        // runs if the level is unchanged. An offset of zero or less shows nothing.
                        int expOffset = roleInfoResponse.data.exp - oldExp;
                        if (oldLevel != roleInfoResponse.data.level)
                        {
                            // When the level changed, privileges are fetched, the level-up is
                            // shown and the privileges are stored in Global.MyVipData. The
                            // experience gain is not shown in that case.
                            new WelroTor.Networking.GoUser.GetPrivileges().Send(new GetPrivilegesRequest(), (privilegesResponse) =>
                            {
                                Global.ShowLevelUp(privilegesResponse.data);
                                Global.MyVipData = privilegesResponse.data;
                            });
                        }
                        else
                        {
                            if (expOffset > 0)
                            {
                                //更新经验
                                Global.ShowExpUp(expOffset);
                            }
                        }

                    });
                }
            });
        }
        else if (state == ResponseState.Fail)
        {
            UnityEngine.Debug.Log("fail! throwable stack = " + result["stack"] +
                "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {

            UnityEngine.Debug.Log("cancel !");
        }
    }
}
