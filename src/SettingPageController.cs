/*
 * Builds the settings page and slides it in from the right, with a password button, the app
 * version and an empty build label. Logout tears down the current UI and map, then reloads the
 * KoalaGoApp scene.
 */
using System;
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Networking.GoAppUserAndFollow;
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using DG.Tweening;
using FairyGUI;
using UnityEngine.SceneManagement;

public class SettingPageController : MonoBehaviour {
    public static UI_SettingPage Show()
    {
        var page = UI_SettingPage.CreateInstance ();
        Navigation.Push(page, page.m_BackButton);
        page.m_BackButton.onClick.Add (()=>{
            page.TweenMoveX(750,0.2f).SetEase(Ease.InQuart).OnComplete(()=>{
                Global.RemovePage(page);
            });
            
        });
        page.m_PwdButton.onClick.Add (()=>{
            // Opens the password settings page with both arguments null.
            MapPage.ShowPwdSettingPage(null,null);
        });

        page.m_LogoutButton.onClick.Add (()=>{
            // Deletes the stored "wechatUser" key, removes the HUD and every remaining FairyGUI
            // child, destroys the map object and nulls MapPage.Inst so no reference to the
            // destroyed object survives the scene reload.
            PlayerPrefsElite.DeleteKey("wechatUser");
            Global.RemovePage(MapPage.GameHud);
            GRoot.inst.RemoveChildren();
            UnityEngine.Object.Destroy(MapPage.Inst.gameObject);
            MapPage.Inst = null;
            SceneManager.LoadScene("KoalaGoApp");
            
        });
        page.m_VersionLabel.text = UnityEngine.Application.version;
        page.m_BuildLabel.text = string.Empty;
        page.SetPosition(1500, 0, 0);
        page.TweenMoveX(0,0.4f).SetEase(Ease.OutQuart);
        return page;
    }
}
