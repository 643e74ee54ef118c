/*
 * Runs a two-step tag picker on two instances of the same page component. The first page loads
 * parent catalogs into a single-select list. Its OK sends AddTagCatalog; on success it stores the
 * parent as the user's tags, broadcasts RoleInfo and pushes the second page. The second page loads
 * that parent's sub-tags into a multi-select list. Its OK sends the parent and chosen sub-tag ids
 * as one comma list; on success it copies the sub-tags, broadcasts RoleInfo, removes both pages
 * and calls closeAction. The shared failed action and the captured pTags and parentTag connect the
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoParking;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUser.Cash;
using WelroTor.Networking.GoTags;
using WelroTor.Request;
using KoalaGoApp.Console;
using KoalaGoApp.KoalaGoAppGUI;
using KoalaGoApp.ScriptedEventsGenerated.Libs;
using com.ootii.Messages;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Experimental.UIElements;
using WelroTor.Response;
using Random = UnityEngine.Random;

public class MyTagsPageController : MonoBehaviour
{
    /// <summary>
    /// When hideFirstBack is true, the first page's back button is hidden.
    /// </summary>
    public static UI_MyTagsPage Show(Action closeAction, bool hideFirstBack = false)
    {
        var firstRegPage = UI_MyTagsPage.CreateInstance();

        Navigation.Push(firstRegPage, firstRegPage.m_ButtonBack);
        firstRegPage.m_ButtonBack.onClick.Add((() =>
        {
            Global.RemovePage(firstRegPage);
        }));
        
        // m_HuanYiPi is hidden on the first page; the second page leaves it visible with an empty
        // click handler.
        firstRegPage.m_HuanYiPi.visible = false;
        if (hideFirstBack)
        {
            firstRegPage.m_ButtonBack.visible = false;
        }
        
        // pTags stays null until the catalogs arrive. Until then, OK on the first page does
        // nothing.
        List<TagType> pTags = null;
        // A failed request hides the loading overlay and says so.
        Action failed = () =>
        {
            Global.HideLoading();
            Global.ShowTip("当前网络不佳...");
        };
            
        Global.ShowLoading();
            
        MapPage.SetListVirtualAndMakeEmpty(firstRegPage.m_TagList, false);
        
        new GetTagCatalogs().Send(new GetTagCatalogsRequest(), (tagsResponse) =>
        {
            Global.HideLoading();
            var tags = tagsResponse.data;
            pTags = tags;
            Debug.Log(string.Format("标签数量：{0}", pTags.Count));
                
            // Single selection keeps selectedIndex at -1 until a row is chosen, which the OK
            // handler checks.
            firstRegPage.m_TagList.selectionMode = ListSelectionMode.Single;
            // The renderer indexes the catalog list it was built with and skips items of any other
            // type.
            firstRegPage.m_TagList.itemRenderer = (index, item) =>
            {
                if (item.GetType() == typeof(UI_MyTagListItem))
                {
                    var tagItem = (UI_MyTagListItem) item;
                    tagItem.title = tags[index].tagName;
                }
            };
            // Setting numItems makes FairyGUI call itemRenderer for the rows, so the renderer must
            // be assigned first.
            firstRegPage.m_TagList.numItems = tags.Count;
        }, failed);
        
        firstRegPage.m_ButtonOk.onClick.Add((() =>
        {
            if (pTags != null)
            {
                // A negative index means nothing is selected; a tip is shown and no request is
                // sent.
                if (firstRegPage.m_TagList.selectedIndex < 0)
                {
                    Global.ShowTip("请选择其中一项");
                    return;
                }
                    
                Global.ShowLoading();
                
                // parentTag is captured here and used by the catalog request, the sub-tag request
                // and the final id string.
                var parentTag = pTags[firstRegPage.m_TagList.selectedIndex];
                
                new AddTagCatalog().Send(new UpdateTagsRequest()
                {
                    tagId = parentTag.tagId.ToString()
                }, (catalogResponse) =>
                {
                    Global.HideLoading();
                    
                    // On a non-1 status the message is shown and the first page stays open for
                    // another choice.
                    if (catalogResponse.data.status != 1)
                    {
                        Global.ShowTip(catalogResponse.data.msg);
                        return;
                    }                    
                    
                    if (Global.currentUserInfo != null)
                    {
                        // The user's tags are replaced by the parent alone with an empty sub-tag
                        // list; the final update fills in the sub-tags.
                        Global.currentUserInfo.tags = new UserTagsResponseData()
                        {
                            tagId = parentTag.tagId,
                            tagName = parentTag.tagName,
                            subTags = new List<TagType>()
                        };
                    }
                    // ProfilePageController listens for RoleInfo and rebuilds its tag list from
                    // currentUserInfo.tags.
                    MessageDispatcher.SendMessage(ObserveType.RoleInfo.ToString());
                    
                    var secondRegPage = UI_MyTagsPage.CreateInstance();
                    Navigation.Push(secondRegPage);
                    
                    MapPage.SetListVirtualAndMakeEmpty(secondRegPage.m_TagList, false);
                    
                    // The second page has no back button; it is closed by a successful update, or
                    // when its list fails to load.
                    secondRegPage.m_ButtonBack.visible = false;
                    // The second instance switches its m_JieMian controller to state 1.
                    secondRegPage.m_JieMian.selectedIndex = 1;

                    List<TagType> subTagTypes = null;
                    
                    Global.ShowLoading();
                    new GetSubTags().Send(new WelroTor.Request.GetSubTagsRequest(){pid= parentTag.tagId}, (subResponse) =>
                    {
                        Global.HideLoading();
                        var subTags = subResponse.data;
                        subTagTypes = subTags;
                        // In this mode each click toggles a row, so several sub-tags can be
                        // chosen.
                        secondRegPage.m_TagList.selectionMode = ListSelectionMode.Multiple_SingleClick;
                        secondRegPage.m_TagList.itemRenderer = (index, item) =>
                        {
                            if (item.GetType() == typeof(UI_MyTagListItem))
                            {
                                var tagItem = (UI_MyTagListItem) item;
                                tagItem.title = subTags[index].tagName;
                            }
                        };
                        secondRegPage.m_TagList.numItems = subTags.Count;
                    }, () =>
                    {
                        // Without its list the second page goes, so the first can be confirmed again.
                        failed();
                        Global.RemovePage(secondRegPage);
                    });
                    
                    secondRegPage.m_HuanYiPi.onClick.Add((() =>
                    {
                    }));

                    secondRegPage.m_ButtonOk.onClick.Add((() =>
                    {
                        // Ids are joined in selection order after the parent. For example, parent
                        // 5 with sub-tags 12 and 17 gives "5,12,17"; with nothing selected it is
                        // just "5".
                        StringBuilder tagIdsStr = new StringBuilder(parentTag.tagId.ToString());
                        Debug.Log(string.Format("用户职业标签: {0}", tagIdsStr.ToString()));


                        // GetSelection returns row indices, which map to sub-tags through
                        // subTagTypes.
                        List<int> selection = secondRegPage.m_TagList.GetSelection();
                        foreach (var index in selection)
                        {
                            Debug.Log(string.Format("二级标签选择: index-{0}, tagId:{1}", index, subTagTypes[index].tagId));

                            tagIdsStr.Append(string.Format(",{0}", subTagTypes[index].tagId.ToString()));
                        }
                        
                        Debug.Log(string.Format("Update Tags: {0}", tagIdsStr.ToString()));
                        Global.ShowLoading();
                        new UpdateTags().Send(new UpdateTagsRequest()
                        {
                            tagId = tagIdsStr.ToString()
                        }, (updateResponse) =>
                        {
                            Global.HideLoading();

                            if (updateResponse.data.status != 1)
                            {
                                Global.ShowTip(updateResponse.data.msg);
                                return;
                            }

                            // Only subTags is copied from the response; the parent id and name set
                            // in the first step stay.
                            if (Global.currentUserInfo != null)
                            {
                                Global.currentUserInfo.tags.subTags = updateResponse.data.tags.subTags;
                            }

                            MessageDispatcher.SendMessage(ObserveType.RoleInfo.ToString());
                            
                            // The second page is removed before the first, then closeAction runs
                            // once both are gone.
                            Global.RemovePage(secondRegPage);
                            Global.RemovePage(firstRegPage);

                            if (closeAction != null)
                            {
                                closeAction();
                            }
                        }, failed);   // both pages stay open, so OK can be pressed again
                        
                    }));
                    
                }, failed);
                    
            }
        }));
        
        return firstRegPage;
    }
    
    
}
