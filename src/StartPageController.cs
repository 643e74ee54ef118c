/*
 * Builds the FairyGUI start and login page and wires its handlers: server and debug switches, SMS
 * captcha, phone binding, phone-and-password login, the main login button, gender choice and a
 * hidden debug toggle. State is passed through StartPage.Inst and Global rather than returned, and
 * login outcomes are handed to StartPage's login and user-info methods. After wiring, DoTransmit
 * either logs a stored user back in automatically or shows the login state, prefilling IDs in the
 * editor. On devices it also starts the location service and writes the coordinates into the debug
 * log.
 */
using System.Collections.Generic;
using System.Text;
using FairyGUI;
using WelroTor.Networking;
using UnityEngine;

/// <summary>
/// 登录页面
/// </summary>
public class StartPageController
{
    /// <summary>
    /// Both boxes are read only when the captcha or binding buttons are clicked, so they must hold
    /// edit boxes by then.
    /// </summary>
    public static NativeEditBox phoneEditBox = null;
    public static NativeEditBox yanzhengmaEditBox;

    public static KoalaGoApp.KoalaGoAppGUI.UI_StartPage Show()
    {
        // The debug console is hidden while the start page is up, and the debug checkbox can turn
        // it back on.
        if (StartPage.Inst.DebugConsole != null)
        {
            StartPage.Inst.DebugConsole.enabled = false;
        }

        // 创建FairyGUI页面
        var startPage = KoalaGoApp.KoalaGoAppGUI.UI_StartPage.CreateInstance();
        // The page is kept on StartPage.Inst so that other code can reach it.
        StartPage.Inst.startPage = startPage;
        Global.AddChildNoNavigation(startPage, true);
        startPage.SetSize(GRoot.inst.width, GRoot.inst.height);

        // 默认进入第一个可视页面启动页
        startPage.m_YunXing.selectedIndex = 5;

        // 切换服务器环境
        startPage.m_ServerCheckBox.onChanged.Add(() =>
        {
            // The start button copies the same checkbox again, so the flag also holds if this
            // event never fires.
            Global.UseTestServer = startPage.m_ServerCheckBox.selected;
        });

        //切换DEBUG页面
        startPage.m_DebugPanelCheckBox.onChanged.Add(() =>
        {
            if (StartPage.Inst.DebugConsole != null)
            {
                StartPage.Inst.DebugConsole.enabled = startPage.m_DebugPanelCheckBox.selected;
            }
        });
        
        //验证码
        startPage.m_RegPage.m_HuoQuDuanXin.onClick.Add(() =>
        {
            var sendMobileCaptchaService = new WelroTor.Networking.GoUser.SendPhoneCaptcha();
            var sendMobileCaptchaRequest = new WelroTor.Request.SendPhoneCaptchaRequest();
            // The phone number is read at click time, not when the handler is wired.
            sendMobileCaptchaRequest.phone = phoneEditBox.text;
            
            sendMobileCaptchaService.Send(sendMobileCaptchaRequest, (response) =>
            {
                // The server message is shown whatever the outcome.
                Global.ShowTip(response.data.msg);
                
            });
        });
        
        //手机验证登录
        startPage.m_RegPage.m_ButtonOk.onClick.Add(() =>
        {
            Global.ShowLoading();
            
            var updatePhoneNumberService = new WelroTor.Networking.GoUser.UpdatePayPhone();
            var updatePhoneNumberRequest = new WelroTor.Request.UpdatePayPhoneRequest();
            updatePhoneNumberRequest.phone = phoneEditBox.text;
            updatePhoneNumberRequest.code = yanzhengmaEditBox.text;
            
            updatePhoneNumberService.Send(updatePhoneNumberRequest, (phoneResponse) =>
            {
                Global.HideLoading();
                // Status 1 means the number was bound: user info is fetched, the native edit boxes
                // are cleared and the form is hidden. Any other status shows the server's message
                // instead.
                if (phoneResponse.data.status == 1)
                {
                    StartPage.GetUserInfo();

                    NativeUiHelper.Clear(false);
                    startPage.m_RegPage.visible = false;
                }
                else
                {
                    Global.ShowTip(phoneResponse.data.msg);
                }
            });
        });
        
        // Phone login is hidden only on Android release builds, and other platforms keep it.
        if (Application.platform == RuntimePlatform.Android && StartPage.Inst.IsDevVersion == false)
        {
            startPage.m_PhoneLogin.visible = false;
        }
        
        //隐藏DEBUG按钮
        if (StartPage.Inst.IsDevVersion == false)
        {
            // The switch is both hidden and disabled in release builds, so its click counter can
            // only be reached in dev builds.
            startPage.m_DebugSwitch.visible = false;
            startPage.m_DebugSwitch.enabled = false;
        }
        //打开手机登录层
        startPage.m_PhoneLogin.onClick.Add(() =>
        {
            // Each click creates a fresh login page with its own edit boxes and handlers, stored
            // on StartPage.Inst.
            StartPage.Inst.loginPage = KoalaGoApp.KoalaGoAppGUI.UI_LoginPage.CreateInstance();
            var phonePage = StartPage.Inst.loginPage;
            Navigation.Push(phonePage, phonePage.m_BackButton);
            
            // Native edit boxes are laid over the FairyGUI inputs. Focus starts on the mobile box,
            // and the key box is passed along in the list.
            var mobileEditBox = NativeUiHelper.Create(phonePage.m_PhoneInput, null);
            var keyEditBox = NativeUiHelper.Create(phonePage.m_KeyInput, null);
            StartPage.Inst.FocusNativeEdit(
                mobileEditBox, phonePage.m_PhoneInput.color, 
                new List<NativeEditBox>() {
                    keyEditBox
                }
            );
            
            //登录
            phonePage.m_ButtonOk.onClick.Add(() =>
            {
                Global.ShowLoading();
                
                var registerByMobileService = new WelroTor.Networking.GoUser.LoginByKlMobile();
                var registerByMobileRequest = new WelroTor.Request.LoginByKlMobileRequest();
                registerByMobileRequest.mobile = mobileEditBox.text;
                registerByMobileRequest.pwd = keyEditBox.text;
                
                registerByMobileService.Send(registerByMobileRequest, (response) =>
                {
                    Global.HideLoading();
                    if (response.data.status == 1)
                    {
                        // The token is stored on ModuleBase for later requests, and the whole
                        // response is kept as weChatData.
                        ModuleBase.token = response.data.token;
                        Global.weChatData = response.data;
                        // After success the back button is hidden, so the user cannot leave
                        // mid-login.
                        phonePage.m_BackButton.visible = false;

                        // When first is 1 the user is new: IsNewUser is set and login goes through
                        // the server. Otherwise only the user info is fetched.
                        if (response.data.first == 1)
                        {
                            Global.IsNewUser = true;
                            StartPage.LoginByServer();
                        }
                        else
                        {
                            StartPage.GetUserInfo();
                        }
                    }
                    else
                    {
                        Global.ShowTip(response.data.msg);
                    }
                });
            });
            
            phonePage.m_BackButton.onClick.Add(() =>
            {
                Global.RemovePage(phonePage);
            });
        });
        
        
        // 打开登录界面
        startPage.m_OkButton.onClick.Add(() =>
        {
            // There are three paths: debug mode jumps straight to the welcome state, a first-time
            // user also posts an initial profile, and anyone else gets the full user info. The
            // last two read Global.weChatData, which must be set by then.
            if (Global.IsDebugMode)
            {
                StartPage.Inst.RoleRoot.SetActive(false);
                startPage.m_YunXing.selectedIndex = 3; // welcome

            }
            else if (Global.weChatData.first == 1)
            {
                StartPage.Inst.RoleRoot.SetActive(false);
                startPage.m_YunXing.selectedIndex = 3;// welcome
                startPage.m_RegPage.visible = false;

                var updateInitUserService = new WelroTor.Networking.GoUser.UpdateInitUser();
                var updateInitUserRequest = new WelroTor.Request.UpdateInitUserRequest();
                updateInitUserRequest.nickname = Global.user.nickname;
                updateInitUserRequest.sn = "";
                // A Gender enum value of 0 is sent as 1, and any other value is sent as 2.
                updateInitUserRequest.gender = (int)Global.Gender == 0 ? 1 : 2;

                updateInitUserService.Send(updateInitUserRequest, (updateResponse) =>
                {
                    if (updateResponse.data.status == 1)
                    {
                        // Only after the profile update succeeds does the tags page open, and its
                        // callback shows loading and fetches user info.
                        MyTagsPageController.Show(() =>
                        {
                            Global.ShowLoading();
                            StartPage.GetUserInfo();
                        }, true);
                    }
                    else
                    {
                        Global.ShowTip(updateResponse.data.msg);
                    }
                });
            }
            else
            {
                StartPage.GetUserAllInfo();
            }
        });
                
        // 开始，进入到应用界面
        startPage.m_StartButton.onClick.Add(() =>
        {
            Debug.Log("进入GO世界");
            // Every debug checkbox is copied into Global at the moment of the click.
            Global.IsDebugMode = startPage.m_DebugCheckBox.selected;
            Global.IsUseOffice = startPage.m_OfficeLocationCheckBox.selected;
            Global.UseTestServer = startPage.m_ServerCheckBox.selected;
            Global.RedBagPositionRandom = startPage.m_RandomRedBagCheckBox.selected;

            // The first checkbox only sets IsUseOffice with this default location. The second one
            // replaces the location and forces IsUseOffice on even if the first is unchecked.
            Global.OfficeLocation = new Coordinates(23.1503150572, 113.3228299523, 0);
            if (startPage.m_OfficeLocationCheckBox_2.selected)
            {
                Global.IsUseOffice = true;

                Global.OfficeLocation = new Coordinates(40.783435, -73.966249, 0);
            }

            // 手动输入用户ID
            if (Application.isEditor)
            {
                StartPage.Inst.EditorUser.openid = startPage.m_ID1Input.text;
                StartPage.Inst.EditorUser.unionid = startPage.m_ID2Input.text;
                PlayerPrefsElite.SetString("openid", StartPage.Inst.EditorUser.openid);
                PlayerPrefsElite.SetString("unionid", StartPage.Inst.EditorUser.unionid);
                Global.user = StartPage.Inst.EditorUser;

                // 提交到服务器
                StartPage.Inst.LoginButtonClicked();
                StartPage.LoginByWeChat();
            }
            else
            {
                StartPage.Inst.FindShareSDK();

                // When FindShareSDK leaves sdk set, debug mode still bypasses it. When sdk is not
                // set, the code falls back to LoginByWeChat directly.
                if (StartPage.Inst.sdk)
                {
                    // 直接登录DEBUG模式
                    if (Global.IsDebugMode)
                    {
                        StartPage.LoginByWeChat();
                    }
                    else
                    { 
                        Debug.Log("调用ShareSDK模式");
                        StartPage.Inst.LoginButtonClicked();
                        StartPage.Inst.sdk.LoginButtonClicked();
                    }
                }
                else
                {
                    StartPage.LoginByWeChat();
                }
            }


        });

        // 选择性别，male
        startPage.m_MaleButton.onClick.Add(() =>
        {
            // Clicks are ignored while the m_Select transition is playing, so the gender cannot
            // flip mid-animation.
            if (startPage.m_Select.playing)
            {
                return;
            }
            // selectedFemale and Global.Gender are kept in step, and the two wave effects are
            // toggled opposite to each other.
            StartPage.Inst.selectedFemale = false;
            Global.Gender = Gender.Male;
            startPage.m_FemaleWaveEffect.visible = false;
            startPage.m_MaleWaveEffect.visible = true;

            // 设置数字形象
            if (StartPage.Inst.RoleRoot != null)
            {
                // RoleRoot is optional, but when it is present a GenderShow must exist beneath it.
                StartPage.Inst.RoleRoot.GetComponentInChildren<GenderShow>().ShowGender(Gender.Male);
            }
        });
        // 选择性别，female
        startPage.m_FemaleButton.onClick.Add(() =>
        {
            if (startPage.m_Select.playing)
            {
                return;
            }
            StartPage.Inst.selectedFemale = true;
            Global.Gender = Gender.Female;
            startPage.m_FemaleWaveEffect.visible = true;
            startPage.m_MaleWaveEffect.visible = false;

            // 设置数字形象
            if (StartPage.Inst.RoleRoot != null)
            {
                StartPage.Inst.RoleRoot.GetComponentInChildren<GenderShow>().ShowGender(Gender.Female);
            }
        });
        
        // 头像照片
        startPage.m_RegPage.m_Avatar.icon = string.Empty;

        // 触发开启debug的方式
        startPage.m_DebugSwitch.onClick.Add(() => {
            // The counter lives on StartPage.Inst and is never reset here. Only the exact fifth
            // click shows the checkboxes, and later clicks change nothing.
            StartPage.Inst.clickCount += 1;
            if (StartPage.Inst.clickCount == 5) {
                startPage.m_DebugCheckBoxes.visible = true;
            }
        });

        startPage.m_YunXing.selectedIndex = 0;
        
        DoTransmit(startPage);

        // Input.location
        if (!Application.isEditor && Application.isMobilePlatform)
        {
            // Location and compass are started only on real mobile devices, not in the editor.
            Input.location.Start();
            Input.compass.enabled = true;
        }
        StartPage.Inst.DisplayLocation(() => {
            // The log shows latitude, then longitude, each with eight decimals, from the last
            // location reading.
            startPage.m_DebugLog.text = string.Format(
                "经纬度:\n{0:F8}\n{1:F8}",
                Input.location.lastData.latitude,
                Input.location.lastData.longitude
            );
        });

        return startPage;
    }

    /// <summary>
    /// The work is deferred through StartPage.Inst.DoAction. In release builds with a saved user it
    /// skips the page and logs in. Otherwise it shows page state 1 and, in the Windows or macOS
    /// editor, reveals the ID inputs.
    /// </summary>
    private static void DoTransmit(KoalaGoApp.KoalaGoAppGUI.UI_StartPage startPage)
    {
        StartPage.Inst.DoAction(1, () =>
        {
            // VerifyString is checked before GetString, so only a stored entry is parsed.
            if (StartPage.Inst.IsDevVersion == false && PlayerPrefsElite.VerifyString("wechatUser"))
            {
                StartPage.Inst.LoginButtonClicked();

                StartPage.Inst.DoAction(0.3f, () =>
                {
                    var json = PlayerPrefsElite.GetString("wechatUser");
                    // JsonUtility fills WeChatUser's fields by matching names with the stored
                    // JSON.
                    var wechatUser = JsonUtility.FromJson<WeChatUser>(json);
                    Global.user = wechatUser;
                    StartPage.LoginByWeChat();
                });
            }
            else
            {
                startPage.m_YunXing.selectedIndex = 1;

                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    startPage.m_ID.visible = true;
                    // Each saved ID is prefilled only if it exists, so a first editor run leaves
                    // the inputs as they are.
                    if (PlayerPrefsElite.VerifyString("openid"))
                    {
                        startPage.m_ID1Input.text = PlayerPrefsElite.GetString("openid");
                    }
                    if (PlayerPrefsElite.VerifyString("unionid"))
                    {
                        startPage.m_ID2Input.text = PlayerPrefsElite.GetString("unionid");
                    }
                }
            }
        });
    }
}
