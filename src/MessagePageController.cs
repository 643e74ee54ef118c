/*
 * Lets the user attach a short text to a red pack, either by picking a preset tag or by writing
 * free text. CreateBasicPage hides the main GUI, pushes the page and wires its close button. Both
 * public methods then load up to ten templates from the server, fall back to six built-in tags
 * when the request fails, and record the clicked tag in a captured local. OpenMessagePage saves
 * through UpdateFeed on an existing feed id and mirrors the text into the AR HUD. OpenAddFeedPage
 * saves through AddFeed for a red-pack id with the current location, then appends the new feed to
 * Danmaku.Inst.redpackFeeds.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using WelroTor.Networking.GoFeed;
using WelroTor.Networking.GoFeedTemplate;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using UnityEngine.Networking;
using Random = UnityEngine.Random;

public class MessagePageController : MonoBehaviour
{
    /// <summary>
    /// Closing restores the GUI, runs the caller's closeAction and removes the page, in that order.
    /// Each save path below runs the same three steps itself after a successful response.
    /// </summary>
    private static UI_MessagePage CreateBasicPage(System.Action closeAction)
    {
        Global.HideGUI();
        UI_MessagePage page = UI_MessagePage.CreateInstance();
        Navigation.Push(page, page.m_CloseButton);
        // The list stays empty until the template request answers.
        MapPage.SetListVirtualAndMakeEmpty(page.m_TagList);
        page.m_CloseButton.onClick.Add(() =>
        {
            Global.ShowGUI();
            closeAction();
            Global.RemovePage(page);
        });
        return page;
    }

    public static UI_MessagePage OpenMessagePage(int feedId, System.Action closeAction)
    {
        UI_MessagePage page = CreateBasicPage(closeAction);

        //创建模板列表
        GetFeedTemplateList http = new GetFeedTemplateList();
        GetFeedTemplateListRequest request = new GetFeedTemplateListRequest();
        request.offset = 0;
        request.limit = 10;
        // If a successful response has null data, the list stays empty, because the built-in tags
        // are used only in the failure callback.
        http.Send(request, response =>
        {
            if (response.data != null)
            {
                // The renderer reads response.data by index, and numItems is set to its Count, so
                // index stays in range. Items that are not UI_TagListItem are left blank.
                page.m_TagList.itemRenderer = (int index, GObject item) =>
                {
                    if (item.GetType() == typeof(UI_TagListItem))
                    {
                        ((UI_TagListItem) item).title = response.data[index].content;
                    }
                };
                page.m_TagList.numItems = response.data.Count;
            }
        }, () =>
        {
            //如果请求失败，使用以下数据
            List<string> tags = new List<string>
            {
                "本宫到此一游", "我匆匆地来了，轻轻地走了", "这里什么都有，就欠一个我了", "路过签到", "风景如画，美人如我", "如有缘分，下次还来"
            };

            page.m_TagList.itemRenderer = (int index, GObject item) =>
            {
                if (item.GetType() == typeof(UI_TagListItem))
                {
                    ((UI_TagListItem) item).title = tags[index];
                }
            };
            page.m_TagList.numItems = tags.Count;
        }, null, true);

        // This local is shared by the click handler and the save handler of this page only. It
        // stays empty until a UI_TagListItem is clicked.
        string selectedTag = string.Empty;
        page.m_TagList.onClickItem.Add((EventContext context) =>
        {
            if (context.data.GetType() == typeof(UI_TagListItem))
            {
                selectedTag = ((UI_TagListItem)context.data).title;
            }
        });

        page.m_WriteButton.onClick.Add(() =>
        {
            // Each tap builds a new editor page in content mode 2 and puts a native input over
            // m_ContentInput2. Its back button removes only the editor, so the message page stays
            // underneath.
            UI_MyInfoEditorPage writeFeedPage = UI_MyInfoEditorPage.CreateInstance();
            Navigation.Push(writeFeedPage, writeFeedPage.m_BackButton);
            writeFeedPage.m_BackButton.onClick.Add(() => { Global.RemovePage(writeFeedPage); });
                
            writeFeedPage.m_NeiRong.selectedIndex = 2;
            var inputBox = NativeUiHelper.Create(writeFeedPage.m_ContentInput2, null);
            MapPage.FocusNativeEdit(inputBox, Global.DefaultCursorColor);
            writeFeedPage.m_SaveButton.onClick.Add(() =>
            {
                // Empty text is rejected with a tip and nothing is sent.
                if (string.IsNullOrEmpty(inputBox.text))
                {
                    Global.ShowTip("请认真填写吐槽哟");
                    return;
                }

                UpdateFeed updateFeed = new UpdateFeed();
                UpdateFeedRequest updateRequest = new UpdateFeedRequest();
                updateRequest.id = feedId;
                updateRequest.content = inputBox.text;
                // On success the typed text becomes the AR HUD description, and the first-line
                // label is cleared and set back to its own text. Both the editor and the message
                // page are then removed, since both are on the stack.
                updateFeed.Send(updateRequest, response =>
                {
                    Global.ShowTip(response.data.msg);
                    closeAction();
                    Global.m_AR_HUD.m_HongBaoXinXi.m_MiaoShu.text = inputBox.text;

                    string firstLine = Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text;
                    Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = string.Empty;
                    Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = firstLine;

                    Global.ShowGUI();
                    Global.RemovePage(page);
                    Global.RemovePage(writeFeedPage);
                }, null, null, true);
            });
        });
            // A tag must be selected before saving. The request sends the captured selectedTag
            // text, not the list index, and only the message page is removed because no editor is
            // open on this path.
            page.m_SaveButton.onClick.Add(() =>
            {
                if (page.m_TagList.selectedIndex < 0)
                {
                    Global.ShowTip("请选择一个标签");
                    return;
                }

                UpdateFeed updateFeed = new UpdateFeed();
                UpdateFeedRequest updateRequest = new UpdateFeedRequest();
                updateRequest.id = feedId;
                updateRequest.content = selectedTag;
                updateFeed.Send(updateRequest, response =>
                {

                    Global.ShowTip(response.data.msg);
                    closeAction();
                    Global.m_AR_HUD.m_HongBaoXinXi.m_MiaoShu.text = selectedTag;

                    string firstLine = Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text;
                    Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = string.Empty;
                    Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = firstLine;

                    Global.ShowGUI();
                    Global.RemovePage(page);
                }, null, null, true);
            });

        return page;
    }

    /// <summary>
    /// Same page flow as OpenMessagePage, but each save creates a new feed on redpackId instead of
    /// updating one.
    /// </summary>
    public static void OpenAddFeedPage(int redpackId, System.Action closeAction)
    {
        UI_MessagePage page = CreateBasicPage(closeAction);

        //创建模板列表
        GetFeedTemplateList http = new GetFeedTemplateList();
        GetFeedTemplateListRequest request = new GetFeedTemplateListRequest();
        request.offset = 0;
        request.limit = 10;
        http.Send(request, response =>
        {
            if (response.data != null)
            {
                page.m_TagList.itemRenderer = (int index, GObject item) =>
                {
                    if (item.GetType() == typeof(UI_TagListItem))
                    {
                        ((UI_TagListItem) item).title = response.data[index].content;
                    }
                };
                page.m_TagList.numItems = response.data.Count;
            }
        }, () =>
        {
            //如果请求失败，使用以下数据
            List<string> tags = new List<string>
            {
                "本宫到此一游", "我匆匆地来了，轻轻地走了", "这里什么都有，就欠一个我了", "路过签到", "风景如画，美人如我", "如有缘分，下次还来"
            };

            page.m_TagList.itemRenderer = (int index, GObject item) =>
            {
                if (item.GetType() == typeof(UI_TagListItem))
                {
                    ((UI_TagListItem) item).title = tags[index];
                }
            };
            page.m_TagList.numItems = tags.Count;
        }, null, true);

        string selectedTag = string.Empty;
        page.m_TagList.onClickItem.Add((EventContext context) =>
        {
            if (context.data.GetType() == typeof(UI_TagListItem))
            {
                selectedTag = ((UI_TagListItem) context.data).title;
            }
        });

        page.m_WriteButton.onClick.Add(() =>
        {
            UI_MyInfoEditorPage writeFeedPage = UI_MyInfoEditorPage.CreateInstance();
            Navigation.Push(writeFeedPage, writeFeedPage.m_BackButton);
            writeFeedPage.m_BackButton.onClick.Add(() => { Global.RemovePage(writeFeedPage); });
                
            writeFeedPage.m_NeiRong.selectedIndex = 2;
            var inputBox = NativeUiHelper.Create(writeFeedPage.m_ContentInput2, null);
            MapPage.FocusNativeEdit(inputBox, Global.DefaultCursorColor);
            writeFeedPage.m_SaveButton.onClick.Add(() =>
            {
                if (string.IsNullOrEmpty(inputBox.text))
                {
                    Global.ShowTip("请认真填写吐槽哟");
                    return;
                }

                // The location is read when save is pressed, not when the page opens.
                var locationData = GoHelper.MyBaiduLocation;

                AddFeed http = new AddFeed();
                AddFeedRequest request = new AddFeedRequest();
                request.id = redpackId;
                request.content = inputBox.text;
                request.longitude = locationData.wgLon;
                request.latitude = locationData.wgLat;
                http.Send(request, response =>
                {
                    Global.ShowTip(response.data.msg);

                    // The local entry carries the feed_id returned by the server and the current
                    // time from GoHelper.ConvertDateTimeInt cast to int. This keeps redpackFeeds
                    // holding the new feed without a refetch.
                    Danmaku.Inst.redpackFeeds.Add(new GetFeedsByRedpackIDResponseData
                    {
                        avatar = Global.currentUserInfo.avatar,
                        content = inputBox.text,
                        feed_id = response.data.feed_id,
                        nickname = Global.currentUserInfo.nickname,
                        redpack_id = redpackId,
                        create_time = (int) GoHelper.ConvertDateTimeInt(System.DateTime.Now),
                    });

                    closeAction();
                    Global.ShowGUI();
                    Global.RemovePage(page);
                    Global.RemovePage(writeFeedPage);
                }, null, null, true);
            });
        });
        // Tag save sends the same request as the free-text path, with selectedTag as content, and
        // removes only the message page.
        page.m_SaveButton.onClick.Add(() =>
        {
            if (page.m_TagList.selectedIndex < 0)
            {
                Global.ShowTip("请选择一个标签");
                return;
            }

            var locationData = GoHelper.MyBaiduLocation;

            AddFeed http = new AddFeed();
            AddFeedRequest request = new AddFeedRequest();
            request.id = redpackId;
            request.content = selectedTag;
            request.longitude = locationData.wgLon;
            request.latitude = locationData.wgLat;
            http.Send(request, response =>
            {
                Global.ShowTip(response.data.msg);

                Danmaku.Inst.redpackFeeds.Add(new GetFeedsByRedpackIDResponseData
                {
                    avatar = Global.currentUserInfo.avatar,
                    content = selectedTag,
                    feed_id = response.data.feed_id,
                    nickname = Global.currentUserInfo.nickname,
                    redpack_id = redpackId,
                    create_time = (int)GoHelper.ConvertDateTimeInt(System.DateTime.Now)
                });

                closeAction();
                Global.ShowGUI();
                Global.RemovePage(page);
            }, null, null, true);
        });
    }
}
