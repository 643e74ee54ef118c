// Stand-in for the ShareSDK sharing SDK (cn.sharesdk.unity3d), not the real library. Sign-in and sharing are
// outside services and are not rebuilt: the signed-in WeChat profile is the one the host puts in
// ShareSDK.WeChatProfile, and a share always reports success. Results reach the handlers the game sets,
// on the player loop, as the SDK delivers them. Only the members the game's scripts use.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Begin = 0,
        Success = 1,
        Fail = 2,
        Cancel = 3,
    }

    public enum PlatformType
    {
        WeChat = 22,
        WeChatMoments = 23,
    }

    /// <summary>Share types, passed to ShareContent.SetShareType as int.</summary>
    public static class ContentType
    {
        public const int Text = 1;
        public const int Image = 2;
        public const int Webpage = 4;
    }

    public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    /// <summary>What to share; the fields set are kept (Fields) and reported back with the result.</summary>
    public class ShareContent
    {
        public readonly Hashtable Fields = new Hashtable();
        public readonly Hashtable Customized = new Hashtable();

        public void SetTitle(string title) { Fields["title"] = title; }
        public void SetText(string text) { Fields["text"] = text; }
        public void SetUrl(string url) { Fields["url"] = url; }
        public void SetImageUrl(string imageUrl) { Fields["imageUrl"] = imageUrl; }
        public void SetImagePath(string imagePath) { Fields["imagePath"] = imagePath; }
        public void SetDesc(string desc) { Fields["desc"] = desc; }
        public void SetUrlDescription(string urlDescription) { Fields["urlDescription"] = urlDescription; }
        public void SetShareType(int type) { Fields["type"] = type; }

        /// <summary>Content used instead of this one when sharing to the given platform.</summary>
        public void SetShareContentCustomize(PlatformType platform, ShareContent content) { Customized[platform] = content; }

        internal ShareContent For(PlatformType platform)
        {
            return Customized[platform] as ShareContent ?? this;
        }
    }

    /// <summary>The SDK component.</summary>
    public class ShareSDK : MonoBehaviour
    {
        /// <summary>Stand-in only: the WeChat profile of the signed-in player (keys such as openid, unionid,
        /// nickname, sex as a string "1"/"2", headimgurl), set by the host. Null: sign-in fails.</summary>
        public static Hashtable WeChatProfile;

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;

        static int lastReqID;
        bool authorized;

        public bool IsClientValid(PlatformType type)
        {
            return true;
        }

        public bool IsAuthorized(PlatformType type)
        {
            return authorized && WeChatProfile != null;
        }

        public int Authorize(PlatformType type)
        {
            int reqID = ++lastReqID;
            if (WeChatProfile == null)
            {
                Answer(() => authHandler, reqID, ResponseState.Fail, type, Error("no WeChat account signed in"));
            }
            else
            {
                authorized = true;
                Answer(() => authHandler, reqID, ResponseState.Success, type, new Hashtable());
            }
            return reqID;
        }

        public int GetUserInfo(PlatformType type)
        {
            int reqID = ++lastReqID;
            if (WeChatProfile == null)
                Answer(() => showUserHandler, reqID, ResponseState.Fail, type, Error("no WeChat account signed in"));
            else
                Answer(() => showUserHandler, reqID, ResponseState.Success, type, new Hashtable(WeChatProfile));
            return reqID;
        }

        /// <summary>Shares the content to the platform; the share succeeds.</summary>
        public int ShareContent(PlatformType type, ShareContent content)
        {
            int reqID = ++lastReqID;
            Answer(() => shareHandler, reqID, ResponseState.Success, type, new Hashtable(content.For(type).Fields));
            return reqID;
        }

        /// <summary>The platform menu: the player picks the first platform offered (no menu is drawn).</summary>
        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            if (platforms == null || platforms.Length == 0)
            {
                int reqID = ++lastReqID;
                Answer(() => shareHandler, reqID, ResponseState.Cancel, PlatformType.WeChat, new Hashtable());
                return reqID;
            }
            return ShareContent(platforms[0], content);
        }

        static Hashtable Error(string message)
        {
            return new Hashtable { { "error_code", -1 }, { "error_msg", message }, { "msg", message }, { "stack", "" } };
        }

        // The handler is read when the answer is delivered, as the SDK reads it when the result arrives.
        static void Answer(System.Func<EventHandler> handler, int reqID, ResponseState state, PlatformType type, Hashtable data)
        {
            EngineLoop.Post(() =>
            {
                var h = handler();
                if (h != null)
                    h(reqID, state, type, data);
            });
        }
    }
}

/// <summary>The global name ShareSDK used by the scripts: the SDK component plus its JSON helper.</summary>
public class ShareSDK : cn.sharesdk.unity3d.ShareSDK
{
    public static class ShareMiniJSON
    {
        public static string jsonEncode(object json)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(json);
        }
    }
}
