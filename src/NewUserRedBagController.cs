/*
 * Shows the new-user red packet popup with its m_shaking transition playing. Close removes it, and
 * Bury opens the bury page before removing the popup.
 */
using System;
using DG.Tweening;
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUser.RedBag;
using WelroTor.Request;
using KoalaGoApp.KoalaGoAppGUI;
using NaughtyAttributes;
using UnityEngine;
using Random = UnityEngine.Random;

public class NewUserRedBagController : MonoBehaviour
{
    public static UI_NewUserRedBag Show()
    {
        var newUserPage = UI_NewUserRedBag.CreateInstance();
        Navigation.Push(newUserPage, newUserPage.m_CloseButton);
		newUserPage.m_shaking.Play();
        
        newUserPage.m_CloseButton.onClick.Add(() =>
        {
            Global.RemovePage(newUserPage);
        });
        
        newUserPage.m_BuryRedBag.onClick.Add(() =>
        {
            BuryRedBagPageController.Show();

			Global.RemovePage(newUserPage);
        });

		// newuserMoney is divided by 100 and shown with two decimals, e.g. 1250 becomes "12.50".
		newUserPage.m_MoneyLabel.text = string.Format("{0:F2}", Global.currentUserInfo.newuserMoney / 100.0f);
        
        return newUserPage;
    }
}
