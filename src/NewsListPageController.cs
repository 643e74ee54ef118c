/*
 * Shows the message list page and hides the main GUI while it is open. The first 20 messages from
 * offset 0 are requested. The response list backs a renderer that fills sender name, content, date
 * and avatar for each row. Back restores the GUI, re-enables the drag touch handler and slides the
 * page out.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using com.ootii.Messages;
using DG.Tweening;
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoMsg;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUser.RedBag;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using Random = UnityEngine.Random;

public class NewsListPageController : MonoBehaviour
{
    public static UI_NewsListPage Show()
    {
        Global.HideGUI();

        var page = UI_NewsListPage.CreateInstance();
        Navigation.Push(page, page.m_BackButton);
        MapPage.SetListVirtualAndMakeEmpty(page.m_NewsList, true);

       // Only offset 0 with limit 20 is requested, and no other page of messages is fetched.
       new GetMyMsg().Send(new GetMyMsgRequest(){offset = 0,limit = 20}, response =>
       {
           // The renderer closes over this response and reads response.data by row index.
           page.m_NewsList.itemRenderer = (index, item) =>
           {
               if (item.GetType() == typeof(UI_NewsListItem))
               {
                   var itemNews = (UI_NewsListItem) item;

                   itemNews.m_title.text = response.data[index].from_username;
                   itemNews.m_description.text = response.data[index].content;
                   itemNews.m_date.text = GoHelper.GetFullDateTimeString(response.data[index].timeline);
                   ImageDownHelper.LoadAvatar(itemNews.m_avatar.GetChild("icon").asLoader, response.data[index].from_uid_avatar);

                   // The button controller goes to state 1 when the content contains a fixed
                   // phrase, and to state 0 otherwise.
                   itemNews.m_button.selectedIndex = response.data[index].content.Contains("领取了你的") ? 1 : 0;
                   
                   Debug.Log(string.Format("usid: {0}, from id: {1}, to id: {2}", Global.currentUserInfo.uid, response.data[index].from_uid, response.data[index].to_uid));
               }
           };
           // Null data gives zero rows, so the renderer is never called.
           page.m_NewsList.numItems = response.data == null ? 0 : response.data.Count;
       });

        page.m_BackButton.onClick.Add((() =>
        {
            // The GUI comes back at once, before the 0.2 s slide-out finishes and removes the
            // page.
            Global.ShowGUI();
            page.TweenMoveX(750, 0.2f).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(() =>
            {
                Global.RemovePage(page);
            }));
            
            if (DragEventControll.Inst != null)
            {
                DragEventControll.Inst.m_Touch.enabled = true;
            }
        }));
          
        
        // The page enters from x 1500 to 0 over 0.4 s.
        page.SetPosition(1500, 0, 0);
        page.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuad);
        return page;
    }
}
