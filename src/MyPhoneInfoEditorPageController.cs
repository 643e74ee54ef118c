/*
 * Shows the phone editor page. The phone and code fields are wrapped in native edit boxes, and the
 * boxes are cleared when the page leaves the stage. The user can ask for an SMS captcha for the
 * typed number, then submit the number and code to change the pay phone. On status 1 the number is
 * stored, the optional afterAction runs and the page is removed. Any other status only shows the
 * server's message.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUser.Pay;
using WelroTor.Request;
using KoalaGoApp.KoalaGoAppGUI;
using com.ootii.Messages;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Experimental.UIElements;
using UnityEngine.UI;
using Input = UnityEngine.Input;
using Random = UnityEngine.Random;

public class MyPhoneInfoEditorPageController : MonoBehaviour
{

    public static UI_MyPhoneInfoEditorPage Show(Action afterAction = null)
    {
        // On mobile this hides the OS text strip above the keyboard, so only the native boxes show
        // the typed text.
        TouchScreenKeyboard.hideInput = true;
        
        var editorPage = UI_MyPhoneInfoEditorPage.CreateInstance();
        // Both boxes start as null because the Phone listener is registered before they are
        // created below. The listener therefore checks nativeInput for null before writing to it.
        NativeEditBox nativeInput = null;
        NativeEditBox yanzhengmaInput = null;
        
        editorPage.onRemovedFromStage.Add(() =>
        {
            NativeUiHelper.Clear(false);
        });
        Navigation.Push(editorPage, editorPage.m_BackButton);

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Phone, (() =>
        {
            editorPage.m_ShouJiHaoMa.text = Global.currentUserInfo.phone;
            if (nativeInput != null)
            {
                nativeInput.SetTextNative(Global.currentUserInfo.phone);
            }
        }), editorPage);

        nativeInput = NativeUiHelper.Create(editorPage.m_ShouJiHaoMa);
        yanzhengmaInput = NativeUiHelper.Create(editorPage.m_YanZhengMa);
        // Focus goes to the phone box; the code box is handed over in a separate list.
        MapPage.FocusNativeEdit(nativeInput, Global.DefaultCursorColor, new List<NativeEditBox>(){yanzhengmaInput});

        
        editorPage.m_HuoQuDuanXin.onClick.Add((() =>
        {
            SendPhoneCaptcha captchaService = new SendPhoneCaptcha();
            
            SendPhoneCaptchaRequest requestData = new SendPhoneCaptchaRequest();
            // The captcha request reads the FairyGUI field's text, while Save reads the native
            // box.
            requestData.phone = editorPage.m_ShouJiHaoMa.text;
            
            captchaService.Send(requestData,  (response) =>
            {
                Global.ShowTip(response.data.msg);
            });
        }));

        editorPage.m_SaveButton.onClick.Add((() =>
        {
            new UpdatePayPhone().Send(new UpdatePayPhoneRequest()
            {
                phone = nativeInput.text,
                code = yanzhengmaInput.text
            }, (response) =>
            {
                Global.ShowTip(response.data.msg);
                // Status 1 is the only case that stores the number and closes the page. Other
                // statuses leave both inputs as typed so the user can retry.
                if (response.data.status == 1)
                {
                    Global.UpdatePhone(nativeInput.text);
                    // afterAction runs before the page is removed.
                    if (afterAction != null)
                    {
                        afterAction();
                    }
                    Global.RemovePage(editorPage);
                }
            });
        }));

        editorPage.m_BackButton.onClick.Add((() =>
        {
            Global.RemovePage(editorPage);
        }));
        
        return editorPage;
    }
    
    
}
