/*
 * Builds the profile page and hides the main GUI while it is open. Balance, level, stamina,
 * experience, nickname, description and the role tag list are bound to GoHelper observe listeners,
 * so RoleInfo messages rebuild the tags. Buttons open the VIP, cash, settings, recharge, info,
 * history and backpack pages. A gendered role model is drawn into a RenderImage and turned by
 * horizontal swipes. MapPage's idle coroutine runs on the model and is stopped when the page
 * leaves the stage. MapPage.autoRoleIdle is static, so a new page stops any earlier coroutine
 * first.
 */
using System;
using System.Collections.Generic;
using com.ootii.Messages;
using cn.sharesdk.unity3d;
using DG.Tweening;
using FairyGUI;
using WelroTor.Networking.GoUser;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using KoalaGoConfig;
using UnityEngine;
using Random = UnityEngine.Random;

public class ProfilePageController : MonoBehaviour
{
    public static UI_ProfilePage Show()
    {
        var profilePage = UI_ProfilePage.CreateInstance();
        Navigation.Push(profilePage, profilePage.m_BackButton);
        
        Global.HideGUI();

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, (() =>
        {
            // Balance is divided by 100.0 and shown with two decimals, e.g. 98765 becomes
            // "987.65".
            profilePage.m_MoneyLabel.text = string.Format("{0:F2}", Global.myAccount.balance / 100.0);
        }), profilePage);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Level, (() =>
        {
            profilePage.m_DengJi.text = string.Format("Lv.{0}", Global.currentUserInfo.levelId);
        }), profilePage);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Physical, (() =>
        {
            profilePage.m_TiLi.text = string.Format("体力：{0}", Global.currentUserInfo.physical);
        }), profilePage);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Exp, (() =>
        {
            var expStr = string.Format("经验：{0}/{1}", Global.currentUserInfo.exp, Global.currentUserInfo.next_level_need);
            
            // On the test server, the experience text also shows the user's openid and unionid.
            if (Global.UseTestServer)
            {
                expStr += string.Format(", id1: {0}, id2: {1}", Global.user.openid, Global.user.unionid);
            }
            profilePage.m_JingYan.text = expStr;
        }), profilePage);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.UserInfo, (() =>
        {
            profilePage.m_NicknameLabel.text = Global.currentUserInfo.nickname;
        }), profilePage);

        // The label's design-time text is saved before any listener writes to it, so an empty
        // profile falls back to it.
        var defaultDesc = profilePage.m_DescLabel.text;
        GoHelper.RegisterObserveListenerAndRun(ObserveType.UserInfo, (() =>
        {
            if (string.IsNullOrEmpty(Global.currentUserInfo.profile))
            {
                profilePage.m_DescLabel.text = defaultDesc;
            }
            else
            {
                profilePage.m_DescLabel.text = Global.currentUserInfo.profile;
            }
        }), profilePage);

        // roleTags is shared by the renderer and the RoleInfo listener. The listener refills it
        // and then sets numItems to redraw.
        var roleTags = new List<string>();
        MapPage.SetListVirtualAndMakeEmpty(profilePage.m_TagList, false);
        profilePage.m_TagList.itemRenderer = (index, item) =>
        {
            var tagItem = (UI_TagListItem3) item;
            tagItem.title = roleTags[index];
        };
        
        GoHelper.RegisterObserveListenerAndRun(ObserveType.RoleInfo, (() =>
        {
            roleTags.Clear();
            // The parent tag comes first, then its sub-tags in order, so a parent with two
            // sub-tags gives three rows. With no tags the list is empty.
            if (Global.currentUserInfo.tags != null)
            {
                roleTags.Add(Global.currentUserInfo.tags.tagName);

                if (Global.currentUserInfo.tags.subTags != null)
                {
                    foreach (var subTag in Global.currentUserInfo.tags.subTags)
                    {
                        roleTags.Add(subTag.tagName);
                    }
                }
            }

            profilePage.m_TagList.numItems = roleTags.Count;
        }), profilePage);
        
        // The ID label is set once and is not bound to any notification.
        profilePage.m_IdLabel.text = string.Format("ID {0}", Global.myAccount.id);
        
        // The avatar is not loaded in debug mode.
        if (!Global.IsDebugMode)
        {
            ImageDownHelper.LoadMyAvatar(profilePage.m_Avatar.GetChild("icon").asLoader);
        }
        
        profilePage.m_vipButton.onClick.Add((() =>
        {
            VipPageController.Show();
        }));
        
        profilePage.m_BackButton.onClick.Add(() =>
        {
            profilePage.TweenMoveX(750, 0.2f).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(() =>
            {
                Global.RemovePage(profilePage);
            }));
            
            Global.ShowGUI();
            if (DragEventControll.Inst != null)
            {
                DragEventControll.Inst.m_Touch.enabled = true;
            }
        });
        
        profilePage.m_TakeButton.onClick.Add((() =>
        {
            CashListPageController.Show();
        }));

        profilePage.m_settingButton.onClick.Add((() =>
        {
            SettingPageController.Show();
        }));

        profilePage.m_rechargeButton.onClick.Add((() =>
        {
            RechagePageController.Show();
        }));
        
        profilePage.m_MyInfoButton.onClick.Add((() =>
        {
            // On the test server on mobile, the openid and unionid are shared as text through a
            // WeChat share panel first. The info page opens afterwards either way.
            if (Global.UseTestServer && Application.isMobilePlatform)
            {
                var shareSDK = FindObjectOfType<ShareSDK>();
                var content = new ShareContent();
                content.SetText(string.Format("id1: {0}, id2: {1}", Global.user.openid, Global.user.unionid));
                content.SetShareType((int) ContentType.Text);
                shareSDK.ShowPlatformList(new PlatformType[]{PlatformType.WeChat}, content, 100, 100);
            }
            
            MyInfoPageController.Show();
        }));
        
        profilePage.m_historyButton.onClick.Add((() =>
        {
            RedBagHistoryPageController.Show();
        }));

        profilePage.m_bagButton.onClick.Add((() =>
        {
            // On success the backpack data goes to UserBagController; a null failure callback is
            // passed.
            new WelroTor.Networking.GoUser.Backpack.GetUserBackpack().Send(new GetUserBackpackRequest(),
                (userBackpackResponse) =>
                {
                    UserBagController.Show(userBackpackResponse.data);
                }, null);
            
        }));
        
        var renderImg = new RenderImage(profilePage.m_RoleTexture);
        renderImg.SetBackground(profilePage.m_bg);
        // Any earlier model is unloaded before the new instance is set.
        renderImg.UnloadModel();
        // Gender 0 picks the first role prefab; any other value picks the second.
        var model = GameObject.Instantiate(RoleModelRef.Inst.Roles[(int)Global.Gender == 0 ? 0 : 1]);
        renderImg.Model = model.transform;
        renderImg.Model.SetParent(renderImg.modelRoot, false);
        // The model root sits 1.15 down and 5 forward, scaled to 0.8 and turned 180° about y.
        renderImg.modelRoot.localPosition = new Vector3(0, -1.15f, 5);
        renderImg.modelRoot.localScale = Vector3.one * 0.8f;
        renderImg.modelRoot.localRotation = Quaternion.Euler(0, 180, 0);
        var roleAnimator = model.GetComponent<Animator>();

        MapPage.profileRoleModel = roleAnimator;
        // Any idle coroutine left from an earlier profile page is stopped before this page's model
        // gets a new one.
        if (MapPage.autoRoleIdle != null)
        {
            MapPage.Inst.StopCoroutine(MapPage.autoRoleIdle);
        }

        MapPage.autoRoleIdle = MapPage.Inst.AutoRoleIdle(MapPage.profileRoleModel);
        MapPage.Inst.StartCoroutine(MapPage.autoRoleIdle);
        
        var swipeGesture = new SwipeGesture(profilePage.m_TouchLayer);
        swipeGesture.onMove.Add((context =>
        {
            var swipe = (SwipeGesture) context.sender;
            Vector3 eulerAngle = new Vector3();
            // The larger swipe axis wins. A rounded change under 2 is ignored: a delta.x of 1.4
            // rounds to 1 and is skipped, while 3.6 turns the model -4° about world y.
            if (Mathf.Abs(swipe.delta.x) > Mathf.Abs(swipe.delta.y))
            {
                eulerAngle.y = -Mathf.Round(swipe.delta.x);
                if (Mathf.Abs(eulerAngle.y) < 2)
                {
                    return;
                }
            }
            else
            {
                eulerAngle.x = -Mathf.Round(swipe.delta.y);
                if (Mathf.Abs(eulerAngle.x) < 2)
                {
                    return;
                }
            }

            // x is zeroed, so only the y rotation is ever applied.
            eulerAngle.x = 0;

            renderImg.modelRoot.Rotate(eulerAngle, Space.World);
        }));
        // Tapping the touch layer plays the "stand" animator state.
        profilePage.m_TouchLayer.onClick.Add((() =>
        {
            if (roleAnimator != null)
            {
                roleAnimator.Play("stand");
            }
        }));

        profilePage.onRemovedFromStage.Add((() =>
        {
            if (MapPage.autoRoleIdle != null)
            {
                MapPage.Inst.StopCoroutine(MapPage.autoRoleIdle);
                // The field is cleared so the next Show finds no coroutine to stop.
                MapPage.autoRoleIdle = null;
            }
          
        }));
        
        profilePage.SetPosition(1500, 0, 0);
        profilePage.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuad);
        
        return profilePage;
    }
    
    
}
