/*
 * Opens an editor for the user's nickname or brief. Show picks the input field by InfoType, fills
 * it with the current value, wraps it in a native edit box and focuses it. Save sends the text to
 * the server unless debug mode is on. A status of 1 updates Global and closes the page; any other
 * status leaves the page open. Removing the page from the stage always clears the native UI.
 */
using FairyGUI;
using FairyGUI.Utils;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;

public class MyInfoEditorPageController : MonoBehaviour
{
    public static UI_MyInfoEditorPage Show(MapPage.InfoType infoType)
    {
        // Hides the text field that the on-screen keyboard shows above itself, so only the native
        // edit box shows the text.
        TouchScreenKeyboard.hideInput = true;
        UI_MyInfoEditorPage editorPage = UI_MyInfoEditorPage.CreateInstance();
        NativeEditBox nativeInput = null;
        // Tied to removal from the stage, so the native edit box is cleared on every path that
        // removes the page: save, back, or Navigation.
        editorPage.onRemovedFromStage.Add(() => { NativeUiHelper.Clear(false); });
        Navigation.Push(editorPage, editorPage.m_BackButton);

        GTextInput input = null;
        // Only Nickname and Brief assign input; any other InfoType leaves it null.
        switch (infoType)
        {
            case MapPage.InfoType.Nickname:
                editorPage.m_NeiRong.selectedIndex = 0;
                input = editorPage.m_ContentInput0;
                input.text = Global.currentUserInfo.nickname;
                break;
            case MapPage.InfoType.Brief:
                editorPage.m_NeiRong.selectedIndex = 1;
                input = editorPage.m_ContentInput1;
                input.text = Global.currentUserInfo.profile;
                break;
        }
        nativeInput = NativeUiHelper.Create(input, null);
        MapPage.FocusNativeEdit(nativeInput, Global.DefaultCursorColor);
        editorPage.m_SaveButton.onClick.Add(() =>
        {
            if (!Global.IsDebugMode)
            {
                // The default branch handles Brief and any other type through UpdateProfile.
                switch (infoType)
                {
                    case MapPage.InfoType.Nickname:
                        new WelroTor.Networking.GoUser.UpdateNickname().Send(
                            new WelroTor.Request.UpdateNicknameRequest()
                            {
                                nickname = nativeInput.text
                            }, response =>
                            {
                                if (response.data.status == 1)
                                {
                                    Global.ShowTip("修改成功");
                                    // The nickname is taken from the server's reply, while the
                                    // brief below stores the locally typed text.
                                    Global.UpdateNickname(response.data.nickname);
                                    Global.RemovePage(editorPage);
                                }
                                else
                                {
                                    // On a status other than 1 the page stays open and the status
                                    // number replaces the save button's caption.
                                    editorPage.m_SaveButton.text = response.data.status.ToString();
                                }
                            }, null, null, true);
                        break;
                    default:
                        new WelroTor.Networking.GoUser.UpdateProfile().Send(
                            new WelroTor.Request.UpdateProfileRequest()
                            {
                                profile = nativeInput.text
                            }, response =>
                            {
                                if (response.data.status == 1)
                                {
                                    Global.ShowTip("修改成功");
                                    Global.UpdateBrief(nativeInput.text);
                                    Global.RemovePage(editorPage);
                                }
                                else
                                {
                                    editorPage.m_SaveButton.text = response.data.status.ToString();
                                }
                            }, null, null, true);
                        break;
                }
            }
            else
            {
                // In debug mode the page closes without sending anything or changing Global.
                Global.RemovePage(editorPage);
            }
        });
        editorPage.m_BackButton.onClick.Add(() => { Global.RemovePage(editorPage); });
        return editorPage;
    }
}
