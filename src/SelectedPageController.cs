/*
 * Shows the selected page with a close button that only removes it and a logout button that runs
 * Global.QuitClear and then exits the application.
 */
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Networking.GoAppUserAndFollow;
using UnityEngine;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using DG.Tweening;
using FairyGUI;

public class SelectedPageController : MonoBehaviour {
    public static UI_SelectedPage Show(){
        
        var page = UI_SelectedPage.CreateInstance ();
        Navigation.Push (page);
        page.m_CloseButton.onClick.Add (()=>{
            Global.RemovePage(page);
        });
        page.m_LogoutButton.onClick.Add (() =>
            {
                Global.QuitClear();
                Application.Quit();
            });
        return page;
    }
}
