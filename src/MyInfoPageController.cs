/*
 * Builds the personal info page and pushes it onto navigation with its back button. It ties the
 * name, brief and phone labels to GoHelper observe listeners for the UserInfo and Phone types,
 * passing the page to each registration. Tapping the name or brief opens the shared info editor
 * for that field. Tapping the phone opens the phone editor.
 */
using System;
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUser.Cash;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.Console;
using KoalaGoApp.KoalaGoAppGUI;
using KoalaGoApp.ScriptedEventsGenerated.Libs;
using com.ootii.Messages;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class MyInfoPageController : MonoBehaviour
{
    public static UI_MyInfoPage Show()
    {
        var myInfoPage = UI_MyInfoPage.CreateInstance();
        Navigation.Push(myInfoPage, myInfoPage.m_BackButton);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.UserInfo, (() =>
        {
            myInfoPage.m_NameLabel.title = Global.currentUserInfo.nickname;
            
            myInfoPage.m_BriefLabel.title = Global.currentUserInfo.profile;
        }), myInfoPage);
        
        myInfoPage.m_NameLabel.onClick.Add((() =>
        {
            MyInfoEditorPageController.Show(MapPage.InfoType.Nickname);
        }));

        myInfoPage.m_BriefLabel.onClick.Add((() =>
        {
            MyInfoEditorPageController.Show(MapPage.InfoType.Brief);
        }));

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Phone, (() =>
        {
            myInfoPage.m_PhoneLabel.title = Global.currentUserInfo.phone;
        }), myInfoPage);

        myInfoPage.m_PhoneLabel.onClick.Add((() =>
        {
            MyPhoneInfoEditorPageController.Show();
        }));

        ImageDownHelper.LoadMyAvatar(myInfoPage.m_Avatar.GetChild("icon").asLoader);
        
        myInfoPage.m_BackButton.onClick.Add(() =>
        {
            // The page slides out to x 750 over 0.2 s. It is removed only in OnComplete, so it
            // stays on stage until the tween ends.
            myInfoPage.TweenMoveX(750, 0.2f).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(() =>
            {
                Global.RemovePage(myInfoPage);
            }));
        });
        
        MapPage.RefreshTagDisplay(myInfoPage);
        
        // The page starts off screen at x 1500 and eases to 0 over 0.4 s.
        myInfoPage.SetPosition(1500, 0, 0);
        myInfoPage.TweenMoveX(0, 0.4f).SetEase(Ease.OutQuad);
        
        return myInfoPage;
    }
}
