/*
 * Fetches feed posts for the current red packet or, failing that, the current store, and shows
 * them as scrolling comments in the HUD's comment zone. The red-packet path takes the response
 * list as-is, and the store path converts each item into the red-packet feed shape so one launcher
 * handles both. LaunchDanmaku cycles through that list at random 1–3 s intervals. CheckExpire ages
 * each shown comment in 0.5 s steps and removes it once it passes 6 s. The two coroutines share
 * two parallel lists: both are appended together when a comment is shown and trimmed together at
 * the same index. When neither a red packet nor a store is set, nothing is fetched or started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelroTor.Networking.GoFeed;
using WelroTor.Networking.GoStoreFeed;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using Random = UnityEngine.Random;

public class Danmaku : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it points at whichever instance started last.
    /// </summary>
    public static Danmaku Inst;
    /// <summary>
    /// 弹幕的内容
    /// </summary>
    public List<string> words = new List<string>() {
        "大家快来呀，好多红包呀",
        "好好玩呀，我还想要",
        "下次再来",
        "店家真是好人呀",
        "真好吃，怎么能这么好吃",
        "考拉GO，一起GO",
        "朋友们都来吧",
        "233333",
        "66666666",
        "好棒好棒！！！"
    };
    /// <summary>
    /// 记录每一条弹幕已显示的时间
    /// </summary>
    private List<float> elapsedTimes = new List<float>();
    /// <summary>
    /// 记录每一条 GUI 上的弹幕
    /// </summary>
    private List<UI_DanmakuComponent> danmakuComponents = new List<UI_DanmakuComponent>();

    public int contentLenht;

    /// <summary>
    /// Read by LaunchDanmaku in order, wrapping back to the first entry. The red-packet path
    /// replaces this list, and the store path appends to it.
    /// </summary>
    public List<GetFeedsByRedpackIDResponseData> redpackFeeds = new List<GetFeedsByRedpackIDResponseData>();


    /// <summary>
    /// Each entry in elapsedTimes is the age of a comment, advanced by this step on each check and
    /// removed past 6 s.
    /// </summary>
    private float checkInterval = 0.5f;

    private void Start()
    {
        Inst = this;
        
        if (Global.currentRedpack != null)
        {
            //获取动态
            var getFeedsByRedpackIDService = new GetFeedsByRedpackID();
            var getFeedsByRedpackIDRequest = new GetFeedsByRedpackIDRequest();
            getFeedsByRedpackIDRequest.id = Global.currentRedpack.redpack_id;

            getFeedsByRedpackIDService.Send(getFeedsByRedpackIDRequest, (response) =>
            {
                // With null data the list stays empty and the launcher still starts, but it shows
                // nothing.
                if (response.data != null)
                {
                    redpackFeeds = response.data;
                }

                StartCoroutine(LaunchDanmaku());
            }, () =>
            {

            });
            // The expiry coroutine ages and removes the launched comments, on both paths.
            StartCoroutine(CheckExpire());
        }
        else if (Global.currentStoreInfo != null)
        {
            //获取动态
            var getFeedsByStoreIdService = new GetFeedsByStoreId();
            var getFeedsByStoreIdRequest = new GetFeedsByStoreIdRequest();
            getFeedsByStoreIdRequest.storeId = Global.currentStoreInfo.store_id;

            getFeedsByStoreIdService.Send(getFeedsByStoreIdRequest, (response) =>
            {
                if (response.data != null)
                {
                    foreach (var item in response.data)
                    {
                        // Store fields are renamed into the red-packet shape (add_time to
                        // create_time, user_avatar to avatar, user_id to uid), so the launcher
                        // reads only one type.
                        redpackFeeds.Add(new GetFeedsByRedpackIDResponseData()
                        {
                            avatar = item.user_avatar,
                            nickname = item.nickname,
                            content = item.content,
                            feed_id = item.feed_id,
                            create_time = item.add_time,
                            uid = item.user_id
                        });
                    }
                }
                StartCoroutine(LaunchDanmaku());
            });
            StartCoroutine(CheckExpire());
        }
    }
    

    /// <summary>
    /// 检测弹幕是否到期并为弹幕计时加上一个检测间隔
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckExpire()
    {
        var count = 0;
        while (true)
        {
            yield return new WaitForSeconds(checkInterval);
            // The count is taken before any removal in this pass.
            count = elapsedTimes.Count;
            for (var i = 0; i < count; i++)
            {
                // A comment is added at age 0 and gains 0.5 per tick: after 12 ticks it is at
                // exactly 6.0, which is not past the limit, and at 13 ticks (6.5) it is removed.
                elapsedTimes[i] += checkInterval;
            }

            // 删除过期的弹幕
            for (var i = 0; i < count; i++)
            {
                // 根据 elapsedTimes 弹幕已显示的时间
                if (elapsedTimes[i] > 6f)
                {
                    // elapsedTimes and danmakuComponents share indices, so both are removed at the same
                    // position and i is stepped back to recheck the shifted entry.
                    elapsedTimes.RemoveAt(i);
                    // The true argument makes FairyGUI dispose the component as well as detach it.
                    Global.m_AR_HUD.m_DanmakuZone.RemoveChild(danmakuComponents[i], true);
                    danmakuComponents.RemoveAt(i);
                    i--; 
                    if (i < 0)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 从服务器随机获取弹幕
    /// </summary>
    /// <returns></returns>
    private IEnumerator LaunchDanmaku()
    {
        var index = 0;

        while (true)
        {
            // The float overload picks a wait anywhere from 1 to 3 seconds.
            yield return new WaitForSeconds(Random.Range(1f, 3));

            var feedCount = redpackFeeds.Count;
            // While the list is empty nothing is created, and the loop just keeps waiting.
            if (index < feedCount)
            {
                var danmakuObj = UI_DanmakuComponent.CreateInstance();
                var zone = Global.m_AR_HUD.m_DanmakuZone;

                zone.AddChild(danmakuObj);
                danmakuObj.x = 0;
                var lineCount = 3;
                // Integer Random.Range excludes its upper bound, so the row is 0, 1 or 2; with a
                // zone height of 300 the y is 0, 100 or 200.
                danmakuObj.y = zone.height / lineCount * UnityEngine.Random.Range(0, lineCount);
                ImageDownHelper.LoadAvatar(danmakuObj.m_Avatar.GetChild("icon").asLoader, redpackFeeds[index].avatar, false);
                // Plain packets show a fixed thank-you line; encrypted ones and the store path show
                // the feed text.
                if (Global.currentRedpack != null && Global.currentRedpack.is_encrypt == 0)
                {
                    danmakuObj.m_MiaoShu.text = "谢谢老板，恭喜发财";
                }
                else if (Global.currentRedpack == null || Global.currentRedpack.is_encrypt == 1)
                {
                    danmakuObj.m_MiaoShu.text = redpackFeeds[index].content;
                }
                // The first line shows the nickname followed by the post's formatted creation
                // time.
                danmakuObj.m_DiYiXing.text = string.Format("{0} {1}", redpackFeeds[index].nickname, GoHelper.GetFullDateTimeString(redpackFeeds[index].create_time));
                danmakuObj.m_DanMuDongHua.Play();

                // Both lists are appended together so that indices stay aligned for CheckExpire.
                elapsedTimes.Add(0);
                danmakuComponents.Add(danmakuObj);

                index += 1;

                // This wraps the index around the list: with 3 feeds the order is 0, 1, 2, 0 and
                // so on.
                index %= feedCount;
            }
        }
    }
}
