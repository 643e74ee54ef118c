/*
 * Builds the recharge page, slides it in from the right and wires its buttons to the plan list and
 * the payment flow. Plans come from a GetChargePlans request: its first callback copies them into
 * MapPage.RechargePlans and renders them, and its second callback renders MapPage.recharges
 * instead. Picking a row previews the balance after buying. The buy button sends a Recharge
 * request for the selected plan and passes the returned WeChat pay data to Buy.Pay. A Balance
 * observer resets the balance label, the selection and the buy button.
 */
using System;
using System.Collections.Generic;
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Networking.GoPay;
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using DG.Tweening;
using FairyGUI;
using Newtonsoft.Json;

public class RechagePageController : MonoBehaviour {

    public static UI_RechargePage Show()
    {
        var page = UI_RechargePage.CreateInstance();
        Navigation.Push(page, page.m_BackButton);

        // The back button slides the page to x=750 over 0.2s and removes it only once that tween
        // completes.
        page.m_BackButton.onClick.Add (() => {
            page.TweenMoveX(750,0.2f).SetEase(Ease.InQuart).OnComplete(() =>
                {
                    Global.RemovePage(page);
                });
            
        });

        page.m_BuyButton.onClick.Add(() =>
        {
            int index = page.m_RechargeList.selectedIndex;
            // selectedIndex is -1 when no row is selected, so nothing is sent.
            if (index < 0)
                return;

            Global.ShowLoading();

            // The index addresses MapPage.RechargePlans, which the plan request below fills in the
            // same order as the rendered rows.
            new Recharge().Send(
                new WelroTor.Request.RechargeRequest() {
                    id = MapPage.RechargePlans [index].id
                },
                response =>
                {
                    // Any status other than 1 shows the server message and stops before payment.
                    if (response.data.status != 1)
                    {
                        page.m_ErrorLabel.text = response.data.msg;
                        return;
                    }
                    // wxPayData arrives as a JSON string and is parsed into WXPayData before it is
                    // passed to Buy.Pay.
                    var wxPayData = JsonConvert.DeserializeObject<WXPayData>(response.data.wxPayData);
                    Buy.Pay(wxPayData);
                    
                },
                null, null, true
                );
        });

        MapPage.SetListVirtualAndMakeEmpty(page.m_RechargeList, false);
        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance,
            () =>
            {
                // Balance is held in hundredths, so 12345 shows as "123.45".
                page.m_MomeyLabel.text = string.Format("{0:F2}", Global.myAccount.balance / 100d);
                page.m_RechargeList.SelectNone();
                page.m_BuyButton.visible = false;
            }, page
        );



        new GetChargePlans().Send(
            new WelroTor.Request.NoParamRequest(),
            response =>
            {
                // With no data the list stays empty and RechargePlans keeps its previous contents.
                if (response.data == null)
                    return;
                MapPage.RechargePlans.Clear();
                MapPage.RechargePlans.AddRange(response.data);
                page.m_RechargeList.itemRenderer = (int index, GObject item) =>
                {
                    if (item.GetType() == typeof(UI_ButtonCashBuy))
                    {
                        var data = response.data[index];
                        var buttomItem = (UI_ButtonCashBuy)item; 
                        // kl_money is also in hundredths, so 1000 shows as "10.00", while fee is
                        // formatted as given.
                        buttomItem.title = string.Format("{0:F2}", data.kl_money / 100f);
                        buttomItem.m_PriceLabel.text = string.Format("售价 ￥{0:F2}", data.fee);
                    }
                };
                page.m_RechargeList.onClickItem.Add((context) =>
                {
                    page.m_BuyButton.visible = true;
                    UI_ButtonCashBuy item = (UI_ButtonCashBuy)context.data;
                    // Previews the balance after purchase from the row title: a balance of 12345
                    // and a title of "10.00" give (12345 + 1000) / 100 = "133.45".
                    page.m_MomeyLabel.text = string.Format("{0:F2}",(Global.myAccount.balance+Convert.ToDouble(item.title)*100)/100d);
                });
                // numItems is set last so the renderer and the click handler are in place before
                // rows are drawn.
                page.m_RechargeList.numItems = response.data == null ? 0 : response.data.Count;
            },delegate 
            {
                    // This renderer shows Price and Money from MapPage.recharges without number
                    // formatting. Its click handler only updates the preview and leaves the buy
                    // button hidden.
                    page.m_RechargeList.itemRenderer = (int index, GObject item) =>
                    {
                        if (item.GetType() == typeof(UI_ButtonCashBuy))
                        {
                            var data = MapPage.recharges[index];
                            var buttomItem = (UI_ButtonCashBuy)item; 
                            buttomItem.title = string.Format("{0}",data.Price);
                            buttomItem.m_PriceLabel.text = string.Format("售价 ￥{0}", data.Money);
                        }
                    };
                    page.m_RechargeList.onClickItem.Add((context) =>
                        {
                            UI_ButtonCashBuy item = (UI_ButtonCashBuy)context.data;
                            page.m_MomeyLabel.text = string.Format("{0:F2}",(Global.myAccount.balance+Convert.ToDouble(item.title)*100)/100d);
                        });
                    page.m_RechargeList.numItems = MapPage.recharges.Count;
            },null,
            true
            );

        // The page starts off-screen at x=1500 and eases to 0 over 0.4s.
        page.SetPosition(1500, 0, 0);
        page.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuart);
        return page;
    }
}
