/*
 * Opens the page for posting a text message at the player's location and handles the reply. Show
 * pushes the page, puts a native edit box over the description label, stops map orbit dragging and
 * wires the post and close buttons. Posting sends the text with the current coordinates. On
 * success it closes the page, hands a locally built message record to the map, then refreshes
 * level data and shows either a level-up or an experience gain.
 */
using System;
using BitBenderGames;
using FairyGUI;
using GoMap;
using WelroTor.Networking.GoLocationMsg;
using WelroTor.Networking.GoUser;
using WelroTor.Response;
using WelroTor.Request;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
public class CommentPostController
{
    /// <summary>
    /// Longer input is cut to this many characters and gets ... appended, so a 150-character text
    /// is sent as 103 characters.
    /// </summary>
    public static int msgLength = 100; //留言长度限制
    public static UI_CommentsPost Show()
    {
        var page = UI_CommentsPost.CreateInstance();
        Navigation.Push(page);
        page.m_DescLabel.text = String.Empty;
        var commentInput = NativeUiHelper.Create(page.m_DescLabel);
        MapPage.FocusNativeEdit(commentInput, Global.DefaultCursorColor, new List<NativeEditBox>());
        if (TwoXOrbitGesture.Inst != null)
        {
            // Orbit dragging stays at None while the page is open. The drag controller sets it
            // back to Drag at the next drag start.
            TwoXOrbitGesture.Inst.SetDragState(TwoXOrbitGesture.DragMode.None);
        }
        page.m_ButtonPost.onClick.Add(() =>
        {
           
                if (string.IsNullOrEmpty(commentInput.text))
                {
                    Global.ShowTip("不能不吐槽哟");
                    return;
                }
                string message = commentInput.text;
                //输入文字超过100, 则截取
                if ( message.Length > msgLength)
                {
                    message = message.Substring(0, msgLength);
                    message = message + "...";
                }
                // This flag is set before the request is sent, whatever the reply turns out to be.
                Global.SendRedBagOrMsg = true; 
                new PostCommonLocationMsg().Send(new PostCommonLocationMsgRequest
                {
                    latitude = GoHelper.MyBaiduLocation.wgLat,
                    longitude = GoHelper.MyBaiduLocation.wgLon,
                    content = message                       
                }, (response) =>
                {

                     
                if (response.data != null)
                {
                    // The server message is shown for every reply that has data, successful or
                    // not. Only status 1 goes on.
                    Global.ShowTip(response.data.msg);
                    if (response.data.status == 1)
                    {
                        //显示文字留言
                        UnityEngine.Debug.LogWarning("留言返回");
                        UnityEngine.Debug.LogWarning(string.Format("{0},{1}", response.data.cluster_index.latitude, response.data.cluster_index.longitude));
                        Global.RemovePage(page);
                        // The returned cluster coordinates are converted from bd09 to GPS84 for
                        // the local record. The record reuses msgId for both ids and carries the
                        // truncated text.
                        GPS gps84 = PositionUtil.bd09_To_Gps84(response.data.cluster_index.latitude, response.data.cluster_index.longitude);
                        var data = new GetLocationMsg()
                        {
                            msg_id = response.data.msgId,
                            redpack_id = response.data.msgId,
                            user_id = Global.currentUserInfo.uid,
                            nickname = Global.currentUserInfo.nickname,
                            longitude = gps84.wgLon,
                            latitude = gps84.wgLat,
                            content = message,
                            avatar = Global.currentUserInfo.avatar
                        };
                        MapPage.msgData = data;
                        //显示
                        GenderShow.Inst.PlayerWrite();

                        //获取等级 更新数据
                        int oldLevel = Global.currentUserInfo.levelId;
                        // Level and experience are captured before the request so the reply can be
                        // compared with them.
                        int oldExp = Global.currentUserInfo.exp;
                        new GetUserLevelInfo().Send(new GetUserLevelInfoRequest
                        {

                        }, roleInfoResponse =>
                        {
                            Global.UpdateRoleLevelInfo(roleInfoResponse.data);

                            // A level change fetches privileges and shows the level-up. Otherwise
                            // only a positive difference is shown: 120 after 100 shows 20.
                            // Experience gained together with a level change is not shown.
                            int expDelta = roleInfoResponse.data.exp - oldExp;
                            if (oldLevel != roleInfoResponse.data.level)
                            {
                                new GetPrivileges().Send(new GetPrivilegesRequest(),
                                privilegesResponse =>
                                {
                                    Global.ShowLevelUp(privilegesResponse.data);
                                    Global.MyVipData = privilegesResponse.data;
                                });
                            }
                            else if (expDelta > 0)
                            {
                                Global.ShowExpUp(expDelta);
                            }
                        });
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("msg get error -----%*%*%*------");
                }


                });
            
        });

        page.m_CloseButton.onClick.Add(() =>
        {
            if (DragEventControll.Inst != null)
            {
                // This re-enables the map drag touch, matching what the history page's back button
                // does.
                DragEventControll.Inst.m_Touch.enabled = true;
            }
            Global.RemovePage(page);
        });

        return page;
    }
}
