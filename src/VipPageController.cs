/*
 * Builds the VIP page and pushes it onto navigation. It then asynchronously loads the user's
 * tickets into at most two slots, each with a share button and a validity check. Without waiting
 * for that response, it fills the level label and four progress bars from Global.MyVipData, each
 * scaled against the max level, with a second bar fill for the next level. The page slides in from
 * the right and slides out before removal when back is pressed.
 */
using System;
using FairyGUI;
using WelroTor.Networking.GoUser;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using cn.sharesdk.unity3d;
using DG.Tweening;

public class VipPageController : MonoBehaviour
{
    public static UI_VipPage Show()
    {
        var vipPage = UI_VipPage.CreateInstance();
        Navigation.Push(vipPage, vipPage.m_BackButton);

        var service = new WelroTor.Networking.GoUser.GetTickets();
        var request = new WelroTor.Request.GetTicketsRequest();
        service.Send(request, (response) =>
        {
            // These three arrays are parallel slots, with index 0 for the first ticket and index 1
            // for the second.
            var ticketLabels = new[] { vipPage.m_TicketLabel1, vipPage.m_TicketLabel2 };
            var stateLabels = new[] { vipPage.m_TicketState1, vipPage.m_TicketState2 };
            var ticketButtons = new GButton[] { vipPage.m_TicketButton1, vipPage.m_TichetButton2 };
            // All slots are blanked first, so an unused slot stays empty when fewer than two
            // tickets come back.
            foreach (var label in ticketLabels)
            {
                label.text = string.Empty;
            }
            foreach (var label in stateLabels)
            {
                label.text = string.Empty;
            }
            // The count is capped at the slot count: 5 tickets give 2 slots and 0 tickets give
            // none.
            int ticketCount = Math.Min(response.data.Count, ticketLabels.Length);
            for (int i = 0; i < ticketCount; i++)
            {
                ticketLabels[i].text = response.data[i].sn.ToString();

                // A C# for-loop variable is shared across iterations, so each closure needs its
                // own copy to reach the right ticket and slot.
                int numberI = i;
                // The share builds two contents: a plain one of share type 1, and a customized one
                // with an image and share type 4 used for the WeChatMoments platform. Both then go
                // to ShareSDK's platform list.
                ticketButtons[numberI].onClick.Add(() => {
                    // This assumes a ShareSDK component exists in the scene at click time.
                    var shareSDK = UnityEngine.Object.FindObjectOfType<ShareSDK>();
                    var content=new ShareContent();
                    content.SetTitle("考拉GO");
                    content.SetText(string.Format("{0}邀请你来考拉GO的世界浪，专属门票号：{1}，点击前往【http://shop.example/index.php?c=activity%7Cactivity&m=kaoLaGo&from=singlemessage&isappinstalled=0】", Global.currentUserInfo.nickname, response.data[numberI].sn.ToString()));
                    content.SetUrl("http://shop.example/index.php?c=activity%7Cactivity&m=kaoLaGo&from=singlemessage&isappinstalled=0");
                    content.SetUrlDescription(string.Format("{0}邀请你来考拉GO的世界浪，专属门票号：{1}", Global.currentUserInfo.nickname, response.data[numberI].sn.ToString()));
                    content.SetDesc("憋缩话，吻我");
                    content.SetShareType(1);
                    var content2 = new ShareContent();
                    content2.SetTitle(string.Format("{0}邀请你来考拉GO的世界浪，专属门票编号{1}，先到先得！点击前往", Global.currentUserInfo.nickname, response.data[numberI].sn.ToString()));
                    content2.SetText(string.Format("{0}邀请你来考拉GO的世界浪，专属门票号：{1}，点击前往【http://shop.example/index.php?c=activity%7Cactivity&m=kaoLaGo&from=singlemessage&isappinstalled=0】", Global.currentUserInfo.nickname, response.data[numberI].sn.ToString()));
                    content2.SetUrl("http://shop.example/index.php?c=activity%7Cactivity&m=kaoLaGo&from=singlemessage&isappinstalled=0");
                    content2.SetUrlDescription(string.Format("{0}邀请你来考拉GO的世界浪，专属门票号：{1}", Global.currentUserInfo.nickname, response.data[numberI].sn.ToString()));
                    content2.SetDesc("憋缩话，吻我");
                    content2.SetImageUrl("http://shop.example/static/activity/img/go.jpg");
                    content2.SetShareType(4);
                    content.SetShareContentCustomize(PlatformType.WeChatMoments, content2);
                    shareSDK.ShowPlatformList(new PlatformType[] { PlatformType.WeChat, PlatformType.WeChatMoments }, content, 100, 100);
                    
                });
                
                var valieService = new WelroTor.Networking.GoUser.ValidTicket();
                var validRequest = new WelroTor.Request.ValidTicketRequest();
                validRequest.sn = response.data[i].sn.ToString();
                // Each ticket is validated separately, and numberI keeps each reply on its own
                // slot whatever order the replies arrive in. Status 1 makes the button shareable,
                // and anything else greys it out and disables it.
                valieService.Send(validRequest, (responseValid) =>
                {
                    if (responseValid.data.status == 1)
                    {
                        stateLabels[numberI].text = "点击分享";
                        stateLabels[numberI].color = Color.black;
                        ticketButtons[numberI].enabled = true;
                    }
                    else
                    {
                        stateLabels[numberI].text = "已经使用";
                        stateLabels[numberI].color = Color.gray;
                        ticketButtons[numberI].enabled = false;
                    }
                });
            }
        });

        // These bars are filled straight away from cached VIP data, independent of the ticket
        // request.
        vipPage.m_LevelLabel.text = $"Lv.{Global.currentUserInfo.levelId}";

        // Encryption is all or nothing, so the bar is 0 or 100 and the next-level fill is 0 or 1.
        vipPage.m_ProcessCipher.value = Global.MyVipData.allow_encrypt == 0 ? 0 : 100;
        vipPage.m_ProcessCipher.m_barNext.fillAmount =Global.MyVipData.next_level.allow_encrypt == 0 ? 0 : 1;

        // Multiplying by 1f forces float division: a distance of 300 against a max-level 1000
        // gives 0.3, a bar value of 30. The next-level fill uses the same 0–1 fraction.
        float factor = Global.MyVipData.redpack_distance * 1f / Global.MyVipData.max_level.redpack_distance;

        vipPage.m_ProcessDistance.value = factor * 100;
        factor = Global.MyVipData.next_level.redpack_distance * 1f / Global.MyVipData.max_level.redpack_distance;
        vipPage.m_ProcessDistance.m_barNext.fillAmount = factor;

        factor = Global.MyVipData.max_energy * 1f / Global.MyVipData.max_level.max_energy;
        vipPage.m_ProcessFatigue.value = factor * 100;
        factor = Global.MyVipData.next_level.max_energy * 1f / Global.MyVipData.max_level.max_energy;
        vipPage.m_ProcessFatigue.m_barNext.fillAmount = factor;

        factor = Global.MyVipData.redpack_maxnum * 1f / Global.MyVipData.max_level.redpack_maxnum;
        vipPage.m_ProcessRedBag.value = factor * 100;
        factor = Global.MyVipData.next_level.redpack_maxnum * 1f / Global.MyVipData.max_level.redpack_maxnum;
        vipPage.m_ProcessRedBag.m_barNext.fillAmount = factor;

        // The label reads 关 only when allow_encrypt is 0, and 开 for any other value.
        vipPage.m_LabelCipher.text = Global.MyVipData.allow_encrypt ==0 ? "关" : "开";
        vipPage.m_LabelFatigue.text = Global.MyVipData.max_energy.ToString();
        vipPage.m_LabelRedBag.text = Global.MyVipData.redpack_maxnum.ToString();
        vipPage.m_LabelDistance.text = Global.MyVipData.redpack_distance.ToString();

        vipPage.m_BackButton.onClick.Add(() =>
        {
            // Going back slides the page to x 750 and removes it once the tween finishes.
            vipPage.TweenMoveX(750, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Global.RemovePage(vipPage);
            });
        });

        // The page starts off-screen at x 1500 and eases in over 0.4 s.
        vipPage.SetPosition(1500, 0, 0);
        vipPage.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuad);
        return vipPage;
    }
}
