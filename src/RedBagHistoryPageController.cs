/*
 * Shows the list of red packets the current user has placed and slides the page in from the right.
 * Outside debug mode it sends GetMyKlRedpackList and renders one row per returned packet. In debug
 * mode no request is made and the list is left as it is. The back button slides the page out and
 * removes it once that tween completes.
 */
using System;
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Networking.GoRedpack;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

public class RedBagHistoryPageController : MonoBehaviour {

    public static UI_RedBagHistoryPage Show()
    {
        var page = UI_RedBagHistoryPage.CreateInstance();
        Navigation.Push(page, page.m_BackButton);

        if (!Global.IsDebugMode) {

            MapPage.SetListVirtualAndMakeEmpty(page.m_HistoryList, true);

            new GetMyKlRedpackList().Send(
                new WelroTor.Request.GetMyKlRedpackListRequest() {
                },
                response =>
                {
                    // The renderer below reads response.data by index, so rows follow the order
                    // the server returns.
                    page.m_HistoryList.SetVirtual();
                    Debug.Log(string.Format("我埋的红包列表个数：{0}",response.data.Count));
                    page.m_HistoryList.itemRenderer = (int index, GObject item) =>
                        {
                            Debug.Log(string.Format("我埋的红包ID:{0}", response.data[index].redpack_id));
                            if (item.GetType() == typeof(UI_CashListItem))
                            {
                                var cashItem = (UI_CashListItem)item;
                                var data = response.data[index];
                                cashItem.title = response.data[index].keyword;
                                cashItem.m_LabelTime.text = GoHelper.GetFullDateTimeString(data.create_time);

                                // Amounts are in hundredths: a total of 1500 shows as "15.00". The
                                // remaining amount is not fixed to two decimals, so 150 shows as
                                // "1.5".
                                cashItem.m_LabelCash.text = string.Format("{0:F2}", data.total_kl_money / 100f);
                                cashItem.m_LabelBalance.text = string.Format("领取人数:{0}/{1} 余额:{2}", data.fetched_user_num,data.count, data.remain_kl_money / 100f);
                            }
                        };

                    // Setting numItems after the renderer is assigned makes the list draw
                    // response.data.Count rows.
                    page.m_HistoryList.numItems = response.data.Count;
                },
                null, null, true
            );
        }
        page.m_BackButton.onClick.Add(() =>
        {
            page.TweenMoveX(750, 0.2f).SetEase(Ease.InQuart).OnComplete(() =>
                {
                    Global.RemovePage(page);
                });
        });

        page.SetPosition(1500, 0, 0);
        page.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuart);
        return page;
    }
}
