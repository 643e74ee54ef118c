/*
 * Opens the floor list for a map point. Each entry in RawData.packList is one floor and is
 * rendered as a regular keyword packet, a store, a message or a coupon row, and the last entry is
 * numbered floor 1. With six or more entries, that last entry is taken out of the list and shown
 * in the separate m_LastItem, then appended back before Show returns. Map dragging is turned off
 * while the page is open and turned back on when it closes. Global.m_RedBagInfoList points at the
 * page while it is shown. Clicks report the entry's packList index through ItemClicked.
 */
using System;
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Response;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class RedBagInfoListController {

    /// <summary>
    /// msgLength is the character cap for message previews. countLength is how many keyword characters
    /// stay visible before the mask.
    /// </summary>
    public static int msgLength = 20;
    public static int countLength = 1;
    /// <summary>
    /// ItemClicked receives an index into RawData.packList, not into the visible rows. packList is
    /// changed during the call and restored before it returns.
    /// </summary>
    public static UI_RedBagInfoList Show(GetKlRedpackPackListResponseData RawData, Action<int> ItemClicked) {
        // Clears the selected point and the previous list reference before the new page is
        // registered.
        Global.ClearSelectedPoiInfo ();
        Global.m_RedBagInfoList = null;

        //生成实例
        var listPage = UI_RedBagInfoList.CreateInstance ();
        // lastData is read before any removal. An empty packList makes this index -1 and throws.
        var lastData = RawData.packList [RawData.packList.Count - 1];

        Navigation.Push (listPage);
        Global.m_RedBagInfoList = listPage;
        // Closing turns drag touch back on only if DragEventControll has an instance, then removes
        // the page and clears the global reference.
        listPage.m_ButtonInfoCardClose.onClick.Add (delegate {
            if(DragEventControll.Inst!=null)
            DragEventControll.Inst.m_Touch.enabled = true;
            Global.RemovePage (listPage);
            Global.m_RedBagInfoList = null; 
        });

        //禁用DragEvent组件以不再接受拖拽信息
        if (DragEventControll.Inst != null)
            DragEventControll.Inst.m_Touch.enabled = false;

        // oldListCount keeps the original count because packList shrinks by one below when the
        // pinned item is used. For example, 8 entries put 8 in the floor-count label.
        int oldListCount = RawData.packList.Count;
        listPage.m_FloorSum.text = string.Format("一共有{0}层楼",oldListCount);  
        MapPage.SetListVirtualAndMakeEmpty(listPage.m_RedBagList, true);
        foreach(var item in RawData.packList)
        {
            Debug.Log(string.Format("类型:{0}, 时间:{1}",item.pointType,item.create_time));
        }
        // Descent reverses the drawing order, so earlier rows are drawn over later ones where they
        // overlap.
        listPage.m_RedBagList.childrenRenderOrder = ChildrenRenderOrder.Descent;
        // At 6 or more entries, the last entry (floor 1) moves to the pinned m_LastItem and the
        // list shows the others.
        if (oldListCount >= 6) {
            listPage.m_LastItem.visible = true;
            listPage.m_LastItem.onClick.Add (delegate(EventContext context) {
                // This handler runs after the end of Show has appended lastData again, so Count - 1
                // points at that entry.
                ItemClicked (RawData.packList.Count - 1);
            });
            // Removing the entry before numItems is set keeps it out of the scrolling list. The
            // renderer's check of index < oldListCount - 1 guards the same boundary.
            RawData.packList.RemoveAt (RawData.packList.Count - 1);

            // m_LouCengLieBiao selects the row layout: 0 for regular and coupon, 1 for store, 2
            // for message. An unknown pointType throws NotSupportedException out of Show.
            switch (lastData.pointType) {
                case MapInfoPointType.Regular:
                    //用户昵称
                    listPage.m_LastItem.m_name.text = lastData.nickname;
                    //楼层...
                    listPage.m_LastItem.m_floorNum.text = string.Format ("1楼");

                    // is_encrypt 1 shows the keyword in full. Any value other than 0 or 1 leaves
                    // the title unchanged.
                    string itemTextL = lastData.keyword;
                    // The mask checks the entry's own flag, as the list rows do.
                    if (lastData.is_encrypt == 1)
                        listPage.m_LastItem.title = itemTextL;
                    //截短关键词
                    if (lastData.is_encrypt == 0) {
                        // This keeps countLength characters and appends a fixed mask. A keyword
                        // shorter than countLength throws.
                        itemTextL = itemTextL.Substring (0, countLength);
                        // For example, with countLength 1 the keyword "hello" becomes
                        // "h*********".
                        itemTextL += "*********";
                        listPage.m_LastItem.title = itemTextL;}

                    listPage.m_LastItem.m_LouCengLieBiao.selectedIndex = 0;
                    break;
                case MapInfoPointType.Store:
                    listPage.m_LastItem.m_name.text = lastData.nickname;
                    listPage.m_LastItem.m_floorNum.text = string.Format ("1楼");
                    listPage.m_LastItem.m_LouCengLieBiao.selectedIndex = 1;
                    listPage.m_LastItem.title = string.Format ("{0}", lastData.content);
                    break;
                case MapInfoPointType.Msg:
                    listPage.m_LastItem.m_name.text = lastData.nickname;
                    listPage.m_LastItem.m_floorNum.text = string.Format ("1楼");
                    listPage.m_LastItem.m_LouCengLieBiao.selectedIndex = 2;
                    string textMessage = lastData.content;
                    // \p{Cs} matches surrogate code units, so characters outside the Basic
                    // Multilingual Plane, such as many emoji, are dropped before the length check.
                    // Null content becomes empty.
                    string textNoEmoji = System.Text.RegularExpressions.Regex.Replace(textMessage ?? string.Empty, @"\p{Cs}", string.Empty); 
                    // Longer text is cut to msgLength and ends with "...", so 25 characters become
                    // 20 plus "...".
                    if (textNoEmoji.Length > msgLength) {
                        textNoEmoji = textNoEmoji.Substring (0, msgLength);
                        textNoEmoji += "...";
                    }

                    listPage.m_LastItem.m_DingTitle.text = string.Format ("{0}", textNoEmoji);
                    break;
                case MapInfoPointType.Coupon:
                    listPage.m_LastItem.m_name.text = lastData.nickname;
                    listPage.m_LastItem.m_floorNum.text = string.Format ("1楼");
                    listPage.m_LastItem.title = "我是一个大红包!";
                    listPage.m_LastItem.m_LouCengLieBiao.selectedIndex = 0;
                    break;

                default:
                    throw new NotSupportedException ();
            }
            // The avatar is loaded into the "icon" child loader of the avatar component.
            ImageDownHelper.LoadAvatar (listPage.m_LastItem.m_avatar.GetChild ("icon").asLoader, lastData.avatar, false);

        }
        if (oldListCount >= 6) {
            // In this branch the list has oldListCount - 1 rows, and index 0 is the top floor. For
            // example, with oldListCount 8, rows 0 to 6 are labelled "8楼" down to "2楼", and "1楼"
            // is left to the pinned item.
            listPage.m_RedBagList.itemRenderer = (int index, GObject item) => {
                if (index < oldListCount-1) {
                    //每层信息
                    var data = RawData.packList [index];
                    var btnItem = (UI_RedBagListItem)item;
                    switch (data.pointType) {
                        case MapInfoPointType.Regular:
                            {
                                string itemText = data.keyword;
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                if (data.is_encrypt == 1)
                                    btnItem.title = itemText;
                                //截短关键词
                                if (data.is_encrypt == 0) {
                                    // Masks exactly like the pinned item: countLength characters
                                    // followed by the fixed mask.
                                    itemText = itemText.Substring (0, countLength);
                                    itemText += "*********";
                                    btnItem.title = itemText;}
                                btnItem.m_LouCengLieBiao.selectedIndex = 0;
                             
                                break;
                            }

                        case MapInfoPointType.Store:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.m_LouCengLieBiao.selectedIndex = 1;
                                btnItem.title = string.Format ("{0}", data.content);
                                break;
                            }

                        case MapInfoPointType.Msg:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.m_LouCengLieBiao.selectedIndex = 2;
                                string textMessage = data.content;
                                // Strips surrogates and truncates in the same way as the pinned
                                // message row.
                                string textNoEmoji = System.Text.RegularExpressions.Regex.Replace(textMessage ?? string.Empty, @"\p{Cs}", string.Empty); 
                                if (textNoEmoji.Length > msgLength) {
                                    textNoEmoji = textNoEmoji.Substring (0, msgLength);
                                    textNoEmoji += "...";
                                }

                                btnItem.m_DingTitle.text = string.Format ("{0}", textNoEmoji);
                                break;
                            }

                        case MapInfoPointType.Coupon:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.title = "我是一个大红包!";
                                btnItem.m_LouCengLieBiao.selectedIndex = 0;
                                break;
                            }

                        default:
                            throw new NotSupportedException ();
                    }
                    ImageDownHelper.LoadAvatar (btnItem.m_avatar.GetChild ("icon").asLoader, data.avatar, false);

                }
            };
        } else {
            // With fewer than 6 entries, every entry is a list row and the last index gets "1楼".
            // For example, 4 entries run from "4楼" at index 0 to "1楼" at index 3.
            listPage.m_RedBagList.itemRenderer = (int index, GObject item) => {
                if (index < oldListCount) {
                    //每层信息
                    var data = RawData.packList [index];
                    var btnItem = (UI_RedBagListItem)item;
                    switch (data.pointType) {
                        case MapInfoPointType.Regular:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                string itemText = data.keyword;
                                if (data.is_encrypt == 1)
                                    btnItem.title = itemText;
                                //截短关键词
                                if (data.is_encrypt == 0) {
                                    itemText = itemText.Substring (0, countLength);
                                    itemText += "*********";
                                    btnItem.title = itemText;}
                                btnItem.m_LouCengLieBiao.selectedIndex = 0;
                                break;
                            }

                        case MapInfoPointType.Store:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.m_LouCengLieBiao.selectedIndex = 1;
                                btnItem.title = string.Format ("{0}", data.content);
                                break;
                            }

                        case MapInfoPointType.Msg:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.m_LouCengLieBiao.selectedIndex = 2;
                                string textMessage = data.content;
                                // This branch handles empty content and keeps surrogates; the cut
                                // stops before a pair it would split.
                                if (string.IsNullOrEmpty (textMessage)) {
                                    btnItem.m_DingTitle.text = string.Empty;
                                    break;
                                }
                                if (textMessage.Length > msgLength) {
                                    // For example, with msgLength 20 and a high surrogate at index
                                    // 19, the code keeps 19 units and then adds "...", so the pair
                                    // is not split.
                                    textMessage = textMessage.Substring (0, char.IsHighSurrogate (textMessage [msgLength - 1]) ? msgLength - 1 : msgLength);
                                    textMessage += "...";
                                }

                                btnItem.m_DingTitle.text = string.Format ("{0}", textMessage);
                                break;
                            }

                        case MapInfoPointType.Coupon:
                            {
                                btnItem.m_name.text = data.nickname;
                                btnItem.m_floorNum.text = string.Format ("{0}楼", oldListCount - index);
                                btnItem.title = "我是一个大红包!";
                                btnItem.m_LouCengLieBiao.selectedIndex = 0;
                                break;
                            }

                        default:
                            throw new NotSupportedException ();
                    }
                    ImageDownHelper.LoadAvatar (btnItem.m_avatar.GetChild ("icon").asLoader, data.avatar, false);
                }
            };
        }

        // selectedIndex equals the packList index because rows keep packList order and the pinned
        // entry, when there is one, was the last entry.
        listPage.m_RedBagList.onClickItem.Add ((context) => {          
            Debug.Log(string.Format("选择数：{0}",listPage.m_RedBagList.selectedIndex));
            Debug.Log(string.Format("数据源数：{0}",RawData.packList.Count));
            ItemClicked(listPage.m_RedBagList.selectedIndex);
        }); 


        // Counts the list after any removal, so this is oldListCount or oldListCount - 1.
        listPage.m_RedBagList.numItems = RawData.packList.Count;
        //添加加楼按钮
        listPage.m_PlusFloor.onClick.Add (delegate {
            //显示埋红包界面
            BuryRedBagPageController.Show ();

        });
        // Restores the removed entry so RawData.packList again holds every floor. The list
        // renderer still stops at oldListCount - 1, so the entry is not drawn twice.
        if (oldListCount >= 6)
            RawData.packList.Add (lastData);
        return listPage;
    }

}
