/*
 * Builds and wires the AR heads-up display for a selected envelope on the map and handles fetching
 * that envelope. Show reuses or creates the HUD held in Global.m_AR_HUD and fills its labels from
 * Global user, envelope and store data. It also attaches click handlers, which send a fetch
 * request, then a level-info request, and move the HUD's m_YunXing controller between states: 0
 * after each close, 1 during a capture, 3 after a keyword envelope is fetched and 4 after an item
 * envelope is fetched. The static inputText carries the typed keyword from OnTextChanged to the
 * fetch request. FetchCouponRedpack is a separate entry point for item envelopes, and
 * ScreenCapture serves the share button.
 */
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoFeed;
using WelroTor.Networking.GoRedpack;
using WelroTor.Networking.GoRedpack.ItemRedpack;
using WelroTor.Networking.GoUser;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AR_HUD_Controller : MonoBehaviour
{
    /// <summary>
    /// Keyword sent with a keyword-envelope fetch. It is written by OnTextChanged and by the
    /// password button handler, which empties it on each click before filling it.
    /// </summary>
    public static string inputText = string.Empty;

    /// <summary>
    /// 显示AR界面
    /// </summary>
    public static UI_AR_HUD Show()
    {
        // The AR behaviour object is switched on here and switched off again by the back button.
        MapPage.ArBehaviour.SetActive(true);
        UI_AR_HUD ar_HUD = null;
        // Only one HUD is kept, in Global.m_AR_HUD. The back button sets it to null, so a Show
        // after the HUD has been closed builds a new instance.
        if (Global.m_AR_HUD == null)
        {
            ar_HUD = UI_AR_HUD.CreateInstance();
            Global.m_AR_HUD = ar_HUD;
        }
        else
        {
            ar_HUD = Global.m_AR_HUD;
        }
        Navigation.Push(ar_HUD, ar_HUD.m_ButtonBack);
        ar_HUD.m_DanChu.autoPlay = true;
        // PlayReverse runs the DanChu transition backwards as the entrance. The back button plays
        // it forwards and removes the page only when that animation finishes.
        ar_HUD.m_DanChu.PlayReverse();

        if (DragEventControll.Inst != null)
        {
            // Map dragging is disabled while the HUD is up and is re-enabled by the back button.
            DragEventControll.Inst.m_Touch.enabled = false;
        }
        ar_HUD.m_ButtonBack.onClick.Add(() =>
            {
                // Cleared before the exit animation starts, so the balance observer and the other
                // handlers that check Global.m_AR_HUD see the HUD as gone from this point on.
                Global.m_AR_HUD = null;

                ar_HUD.m_DanChu.Play(() =>
                     {
                         Global.RemovePage(ar_HUD);
                     });

                MapPage.GameHud.m_JieMian.selectedIndex = 0;
                HideController.ShowMapObjects();

                Global.ClearSelectedPoiInfo();

                MapPage.ArBehaviour.SetActive(false);
                // MapScene is made active before ARScene is unloaded, and the map's progress is
                // reset to 0.
                SceneManager.SetActiveScene(SceneManager.GetSceneByName("MapScene"));
                SceneManager.UnloadScene("ARScene");
                MapPage.Inst.progress = 0;
                if (DragEventControll.Inst != null)
                {
                    DragEventControll.Inst.m_Touch.enabled = true;
                }

            });


        // Runs once right away and again on every balance change until the HUD leaves the stage;
        // balance is stored in cents, so 12345 shows as "123.45".
        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, delegate()
            {
                // Each missing piece (the HUD, its title label, or the account data) shows its own
                // tip instead of throwing.
                if (Global.m_AR_HUD != null)
                {
                    if (Global.m_AR_HUD.m_TitleLabel != null)
                    {
                        if (Global.myAccount != null)
                        {
                            Global.m_AR_HUD.m_TitleLabel.text = string.Format("{0:F2}", Global.myAccount.balance / 100d);
                        }
                        else
                        {
                            Global.ShowTip("未拿到账户数据");
                        }
                    }
                    else
                    {
                        Global.ShowTip("UI初始化未完成");
                    }
                }
                else
                {
                    Global.ShowTip("AR HUD尚未初始化");
                }


            }, ar_HUD);

        if (Global.m_AR_HUD != null)
        {
            // The header shows the avatar, nickname, physical points and level taken from
            // Global.currentUserInfo.
            ImageDownHelper.LoadMyAvatar(Global.m_AR_HUD.m_MyAvatar.m_AvatarButton.GetChild("icon").asLoader);
            Global.m_AR_HUD.m_NameLabel.text = Global.currentUserInfo.nickname;
            Global.m_AR_HUD.m_TiLi.text = string.Format("体力：{0}", Global.currentUserInfo.physical);
            Global.m_AR_HUD.m_DengJi.text = string.Format("Lv.{0}", Global.currentUserInfo.levelId);

            // With a negative SelectedKoalaIndex, the envelope info group and the tucao group are
            // hidden and nothing else is filled.
            if (Global.SelectedKoalaIndex >= 0)
            {
                // With no store info, the personal-envelope layout is filled from
                // currentRedpackUserInfo and currentRedpack. Otherwise, the store layout loads
                // only the store avatar and hides both groups.
                if (Global.currentStoreInfo == null)//个人红包
                {
                    UnityEngine.Debug.Log("没有商户信息");
                    if (Global.currentRedpackUserInfo != null)
                    {
                        ImageDownHelper.LoadAvatar(Global.m_AR_HUD.m_HongBaoXinXi.m_Avatar.GetChild("icon").asLoader, Global.currentRedpackUserInfo.avatar, false);
                        Global.m_AR_HUD.m_HongBaoXinXi.m_MiaoShu.text = "我在这里埋了个红包";
                        Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = string.Format("{0}  {1}", Global.currentRedpackUserInfo.nickname, GoHelper.GetFullDateTimeString(Global.currentRedpack.create_time));

                        // For is_encrypt 1 the keyword is put into m_PwdLabel, and the password
                        // button later copies it into the input, so the user does not have to type
                        // it.
                        if (Global.currentRedpack.is_encrypt == 1)
                        {
                            Global.m_AR_HUD.m_RedBagPage.m_PwdLabel.text = Global.currentRedpack.keyword;
                        }
                        //AR HUD 用户广告  RedpackUserInfo
                        Debug.Log("**********用户信息");
                        UnityEngine.Debug.Log(MiniJSON.Json.Serialize(Global.currentRedpackUserInfo).ToString());
                        UnityEngine.Debug.Log(Global.currentRedpackUserInfo.userAdImageUrl);
                        // The banner is loaded only when the poster has an ad image URL.
                        if (!string.IsNullOrEmpty(Global.currentRedpackUserInfo.userAdImageUrl))
                        {
                            UnityEngine.Debug.Log("广告地址:" + Global.currentRedpackUserInfo.userAdImageUrl);
                            ImageDownHelper.LoadImage(Global.m_AR_HUD.m_BannerLoader, Global.currentRedpackUserInfo.userAdImageUrl, false);
                        }
                    }
                    else
                    {
                        Global.ShowTip("用户信息加载缺失");
                        // Returning here skips Global.GetPropPage and skips attaching every
                        // handler below; only the back button has been wired at this point.
                        return ar_HUD;
                    }

                }
                else //商户红包
                {
                    if (Global.currentStoreInfo == null)
                    {
                        Global.ShowTip("数据加载错误");
                        return ar_HUD;
                    }
                    UnityEngine.Debug.Log("商户版");
                    ImageDownHelper.LoadAvatar(Global.m_AR_HUD.m_HongBaoXinXi.m_Avatar.GetChild("icon").asLoader, Global.currentStoreInfo.avatar, false);

                    Global.m_AR_HUD.m_HongBaoXinXi.visible = false;
                    Global.m_AR_HUD.m_TucaoGroup.visible = false;
                }
            }
            else
            {
                UnityEngine.Debug.Log("没有任何信息");
                Global.m_AR_HUD.m_HongBaoXinXi.visible = false;
                Global.m_AR_HUD.m_TucaoGroup.visible = false;
            }

            //截图分享
            UnityEngine.Debug.Log("这里***************-------------1");

            Global.m_AR_HUD.m_ButtonShare.onClick.Add(() =>
                {
                    if (Global.m_AR_HUD != null)
                    {
                        // YunXing 1 is held only while the capture runs, and the capture callback
                        // puts it back to 0.
                        Global.m_AR_HUD.m_YunXing.selectedIndex = 1;
                        ScreenCapture(() =>
                        {
                            Global.m_AR_HUD.m_YunXing.selectedIndex = 0;
                        });
                    }

                });

            Global.m_AR_HUD.m_GoButton.onClick.Add(()=>
                {
                    // The go button and the koala touch button both open the box through MapPage.
                    MapPage.Inst.KoalaOpenBox();
                });

            Global.m_AR_HUD.m_LockFx.m_KoalaTouchButton.onClick.Add(() =>
                {
                    MapPage.Inst.KoalaOpenBox();
                });

            Global.m_AR_HUD.m_ButtonText.onClick.Add(() =>
                {
                    // Opens the feed composer for the current envelope, with an empty completion
                    // callback.
                    MessagePageController.OpenAddFeedPage(Global.currentRedpack.redpack_id, () => { });
                });

            Global.m_AR_HUD.m_RedBagPage.m_PwdButton.onClick.Add(() =>
                {
                    // Each click starts from an empty keyword, both in inputText and in the
                    // visible input.
                    inputText = string.Empty;
                    Global.m_AR_HUD.m_RedBagPage.m_PwdInput.text = string.Empty;
                    // For is_encrypt 0, the user must type the keyword: the password state is
                    // shown and a native edit box is created on m_PwdInput and focused.
                    if (Global.currentRedpack.is_encrypt == 0)
                    {
                        Global.m_AR_HUD.m_RedBagPage.m_ZhuangTai.selectedIndex = 1;
                        Global.m_AR_HUD.m_RedBagPage.m_PwdGroup.visible = true;
                        Global.m_AR_HUD.m_RedBagPage.m_PwdInput.text = string.Empty;

                        if (Global.m_AR_HUD.m_RedBagPage.m_ZhuangTai.selectedIndex == 1)
                        {
                            // The native edit box sends every change to OnTextChanged, which keeps
                            // inputText and the FairyGUI input in step.
                            NativeEditBox nativeEditBox = NativeUiHelper.Create(Global.m_AR_HUD.m_RedBagPage.m_PwdInput, OnTextChanged);
                            MapPage.FocusNativeEdit(nativeEditBox, Global.DefaultCursorColor, null);
                        }
                    }
                    // For is_encrypt 1, the just-emptied inputText is filled from m_PwdLabel (the
                    // keyword set in Show), it is shown in the input, and the keyword hint is
                    // hidden.
                    if (Global.currentRedpack.is_encrypt == 1)//1密红包
                    {
                        Global.m_AR_HUD.m_RedBagPage.m_PwdGroup.visible = true;
                        if (inputText.IsNullOrEmpty())
                        {
                            inputText = Global.m_AR_HUD.m_RedBagPage.m_PwdLabel.text;
                        }
                        Global.m_AR_HUD.m_RedBagPage.m_PwdInput.text = inputText;
                        Global.m_AR_HUD.m_RedBagPage.m_ZhuangTai.selectedIndex = 1;
                        if (Global.m_AR_HUD.m_RedBagPage.m_ZhuangTai.selectedIndex == 1)
                        {
                            Global.m_AR_HUD.m_RedBagPage.m_KouLingTiShi.visible = false;
                        }
                    }
                });

            //关闭分享提示
            Global.m_AR_HUD.m_arButtonClose.onClick.Add(() =>
                {
                    // Hides the share hint; the close handlers below show it again.
                    Global.m_AR_HUD.m_FenXiangTiShi.visible = false;
                });

            Global.m_AR_HUD.m_RedBagPage.m_RedBagCloseButton.onClick.Add(() =>
                {
                    // Closing the envelope page returns the HUD to state 0 and re-enables the
                    // koala camera when a koala object exists.
                    Global.m_AR_HUD.m_YunXing.selectedIndex = 0;
                    NativeUiHelper.Clear(true);
                    if (Global.currentKoala.gameObject != null)
                    {
                        Global.KoalaCamera.enabled = true;
                        GameObject goo = GameObject.FindGameObjectWithTag("boot");
                        Animator anim = goo.GetComponent<Animator>();
                    }
                    Global.m_AR_HUD.m_FenXiangTiShi.visible = true;
                });

            Global.m_AR_HUD.m_RedBagPage.m_ButtonGetRedBag.onClick.Add(() =>
                {
                    // The input is emptied and hidden before the request; the keyword itself
                    // travels in inputText.
                    Global.m_AR_HUD.m_RedBagPage.m_PwdInput.inputTextField.text = string.Empty;
                    Global.m_AR_HUD.m_RedBagPage.m_PwdInput.inputTextField.visible = false;
                    Global.m_AR_HUD.m_RedBagPage.m_PwdInput.visible = false;
                    NativeUiHelper.Clear(true);
                    // In debug mode no request is sent. The success state 3 is shown directly,
                    // with no amount, balance or close-button setup.
                    if (!Global.IsDebugMode)
                    {
                        // With fewer than 1 physical point (for example 0), the HP tip page is
                        // pushed and no fetch is sent. The tip's close button removes that page.
                        if (Global.currentUserInfo.physical < 1)
                        {
                            UI_TipHP page = UI_TipHP.CreateInstance();
                            Navigation.Push(page);
                            page.m_HpAnime.Play();

                            page.m_CloseButton.onClick.Add(() => { Global.RemovePage(page); });
                            return;
                        }
                        GPS myPoint = GoHelper.MyBaiduLocation;
                        FetchKlRedpack fr = new FetchKlRedpack();
                        FetchKlRedpackRequest req = new FetchKlRedpackRequest()
                        {
                            id = Global.currentRedpack.redpack_id,
                            latitude = myPoint.wgLat,
                            longitude = myPoint.wgLon,
                            keyword = inputText
                        };

                        fr.Send(req, delegate(FetchKlRedpackResponse response)
                            {
                                // Status 1 is success. Any other status hides the get and bag
                                // buttons and shows the server message, or "错误码：" followed by the
                                // status when the message is empty.
                                if (response.data.status == 1)
                                {
                                    // Level and exp are captured before UpdateRoleLevelInfo
                                    // overwrites them. For example, oldExp 120 and a new exp of
                                    // 150 give a delta of 30, which leads to ShowExpUp(30) on
                                    // close when the level is unchanged.
                                    int oldLevel = Global.currentUserInfo.levelId;
                                    int oldExp = Global.currentUserInfo.exp;

                                    GetUserLevelInfo getUserLevelInfo = new GetUserLevelInfo();
                                    GetUserLevelInfoRequest getUserLevelInfoRequest = new WelroTor.Request.GetUserLevelInfoRequest();

                                    getUserLevelInfo.Send(getUserLevelInfoRequest, delegate(GetUserLevelInfoResponse roleInfoResponse)
                                    {
                                        Global.UpdateRoleLevelInfo(roleInfoResponse.data, false, false);

                                        int delta = roleInfoResponse.data.exp - oldExp;

                                        Global.m_AR_HUD.m_YunXing.selectedIndex = 3;
                                        // The fetched amount is in cents, so 250 shows as "2.50".
                                        Global.m_AR_HUD.m_RedBagSuccess.m_MoneyLabel.text = string.Format("{0:F2}", response.data.fetched_kl_money / 100d);

                                        // The amount is in cents; the local balance is changed
                                        // without a server round trip.
                                        Global.UpdateBalance((int)(Global.myAccount.balance + response.data.fetched_kl_money));
                                        Global.HistoryRedpackTotal += (int)response.data.fetched_kl_money;

                                        // Set on each successful fetch, replacing the handler of
                                        // an earlier one.
                                        Global.m_AR_HUD.m_RedBagSuccess.m_CloseButton.onClick.Set(() =>
                                        {
                                            // A level change takes precedence: privileges are
                                            // fetched, the level-up popup is shown and MyVipData
                                            // is replaced. The exp popup appears only when the
                                            // level is the same and the delta is positive.
                                            if (oldLevel != roleInfoResponse.data.level)
                                            {
                                                GetPrivileges privileges = new GetPrivileges();
                                                GetPrivilegesRequest privilegesRequest = new WelroTor.Request.GetPrivilegesRequest();

                                                privileges.Send(privilegesRequest, delegate(GetPrivilegesResponse privilegesResponse)
                                                    {
                                                        Global.ShowLevelUp(privilegesResponse.data);
                                                        Global.MyVipData = privilegesResponse.data;
                                                    }, null, null, true);
                                            }
                                            else if (delta > 0)
                                            {
                                                Global.ShowExpUp(delta);
                                            }

                                            Global.m_AR_HUD.m_YunXing.selectedIndex = 0;
                                            //更新头像
                                            ImageDownHelper.LoadMyAvatar(Global.m_AR_HUD.m_HongBaoXinXi.m_Avatar.GetChild("icon").asLoader);
                                            Global.m_AR_HUD.m_HongBaoXinXi.m_Editable.visible = false;
                                            // After closing, the info group shows the envelope
                                            // keyword and the author and time of Global.CurrFeed.
                                            Global.m_AR_HUD.m_HongBaoXinXi.m_MiaoShu.text = Global.currentRedpack.keyword;
                                            Global.m_AR_HUD.m_HongBaoXinXi.m_DiYiXing.text = string.Format("{0} {1}", Global.CurrFeed.nickname, GoHelper.GetFullDateTimeString(Global.CurrFeed.create_time));

                                            if (Global.currentKoala.gameObject != null)
                                            {
                                                Global.KoalaCamera.enabled = true;
                                            }
                                            Global.m_AR_HUD.m_FenXiangTiShi.visible = true;
                                        });


                                        // Chained inside the level-info callback. It loads the
                                        // feed whose id came back with the fetch and stores it in
                                        // Global.CurrFeed.
                                        GetFeedByFeedIDRequest request = new WelroTor.Request.GetFeedByFeedIDRequest();
                                        request.id = response.data.feed_id;
                                        GetFeedByFeedID feed = new GetFeedByFeedID();

                                        feed.Send(request, delegate(GetFeedByFeedIDResponse feedResponse)
                                        {
                                            Global.CurrFeed = feedResponse.data;

                                            // The close button becomes visible only once the feed
                                            // has arrived, because its handler reads
                                            // Global.CurrFeed.
                                            Global.m_AR_HUD.m_RedBagSuccess.m_CloseButton.visible = true;
                                        }, null, null, true);
                                    }, null, null, true);
                                }
                                else
                                {
                                    Global.m_AR_HUD.m_RedBagPage.m_ButtonGetRedBag.visible = false;
                                    Global.m_AR_HUD.m_RedBagPage.m_BagButton.visible = false;
                                    if (string.IsNullOrEmpty(response.data.msg))
                                    {
                                        Global.m_AR_HUD.m_RedBagPage.m_ErrorLabel.text = string.Format("错误码：{0}", response.data.status);
                                    }
                                    else
                                    {
                                        Global.m_AR_HUD.m_RedBagPage.m_ErrorLabel.text = string.Format("{0}", response.data.msg);
                                    }
                                }

                            }, null, null, true);
                    }
                    else    //测试通过
                    {
                        Global.m_AR_HUD.m_YunXing.selectedIndex = 3;
                    }
                });

            // Hidden on every Show until a fetch loads its feed.
            Global.m_AR_HUD.m_RedBagSuccess.m_CloseButton.visible = false;
            Global.m_AR_HUD.m_HongBaoXinXi.onClick.Add(() =>
                {
                    // Opens the message page for the feed in Global.CurrFeed, so it depends on
                    // that value having been set.
                    MessagePageController.OpenMessagePage(Global.CurrFeed.feed_id, () => { });
                });
        }
        else
        {
            Global.ShowTip("未完成AR界面初始化");
        }

        //更新道具数据刷新
        UnityEngine.Debug.Log("这里***************-------------2");
        // Runs on every Show that does not return early.
        Global.GetPropPage();
        return ar_HUD;
    }

    /// <summary>
    /// 输入红包口令
    /// </summary>
    /// <param name="s"></param>
    public static void OnTextChanged(string s)
    {
        // Mirrors each change into the FairyGUI input. Global.m_AR_HUD must be non-null when the
        // native edit box calls this.
        inputText = s;
        Global.m_AR_HUD.m_RedBagPage.m_PwdInput.text = s;
    }

    /// <summary>
    /// 领取补给红包
    /// </summary>
    public static void FetchCouponRedpack()
    {
        // Uses the same physical-point gate as the keyword fetch: below 1, only the HP tip is
        // shown.
        if (Global.currentUserInfo.physical < 1)
        {
            UI_TipHP page = UI_TipHP.CreateInstance();
            Navigation.Push(page);
            page.m_HpAnime.Play();
            page.m_CloseButton.onClick.Add(() => { Global.RemovePage(page); });
            return;
        }
        GPS myPoint = GoHelper.MyBaiduLocation;
        // An item envelope request carries only the envelope id and the position, with no keyword.
        FetchItemRedpackRequest req = new FetchItemRedpackRequest()
        {
            id = Global.currentRedpack.redpack_id,
            latitude = myPoint.wgLat,
            longitude = myPoint.wgLon
        };
        FetchItemRedpack fr = new FetchItemRedpack();
        fr.Send(req, delegate(FetchItemRedpackResponse response)
            {
                if (response.data.status == 1)
                {
                    int oldLevel = Global.currentUserInfo.levelId;
                    int oldExp = Global.currentUserInfo.exp;

                    // On success the koala is removed from the map and state 4 is set before the
                    // level-info request goes out.
                    MapPage.DisappearKoala();

                    Global.m_AR_HUD.m_YunXing.selectedIndex = 4;

                    GetUserLevelInfo getUserLevelInfo = new GetUserLevelInfo();
                    GetUserLevelInfoRequest getUserLevelInfoRequest = new WelroTor.Request.GetUserLevelInfoRequest();

                    getUserLevelInfo.Send(getUserLevelInfoRequest, delegate(GetUserLevelInfoResponse roleInfoResponse)
                    {
                        Global.UpdateRoleLevelInfo(roleInfoResponse.data, false, false);

                        int delta = roleInfoResponse.data.exp - oldExp;

                        // The prop page is shown only when Global.m_GetPropPage exists. Without
                        // it, the level info is still updated but nothing is shown and the close
                        // logic is never attached.
                        if (Global.m_GetPropPage != null)
                        {
                            Navigation.Push(Global.m_GetPropPage);
                            Global.m_GetPropPage.m_LeiXing.selectedIndex = 1;

                            ImageDownHelper.LoadImage(Global.m_GetPropPage.m_Avatar.GetChild("icon").asLoader, Global.currentRedpack.avatar, false);
                            Global.m_GetPropPage.m_StoreName.text = Global.currentRedpack.nickname;
                            // The item description and image are filled only when the response
                            // carries an item.
                            if (response.data.item != null)
                            {
                                Global.m_GetPropPage.m_DesName.text = response.data.item.itemDesc;
                                ImageDownHelper.LoadImage(Global.m_GetPropPage.m_PropImage.m_Image, response.data.item.imageUrl, false);
                            }

                            Global.m_GetPropPage.m_ButtonPropPageClose.visible = true;

                            Global.m_GetPropPage.m_ButtonPropPageClose.onClick.Add(() =>
                            {
                                // Applies the same level-up or exp logic as the keyword fetch,
                                // then restores HUD state 0, shows the share hint and removes the
                                // prop page.
                                if (oldLevel != roleInfoResponse.data.level)
                                {
                                    GetPrivileges privileges = new GetPrivileges();
                                    GetPrivilegesRequest privilegesRequest = new WelroTor.Request.GetPrivilegesRequest();
                                    privileges.Send(privilegesRequest, delegate(GetPrivilegesResponse privilegesResponse)
                                    {
                                        Global.ShowLevelUp(privilegesResponse.data);
                                        Global.MyVipData = privilegesResponse.data;
                                    }, null, null, true);
                                }
                                else if (delta > 0)
                                {
                                    Global.ShowExpUp(delta);
                                }

                                Global.m_AR_HUD.m_YunXing.selectedIndex = 0;
                                if (Global.currentKoala.gameObject != null)
                                {
                                    Global.KoalaCamera.enabled = true;
                                }
                                Global.m_AR_HUD.m_FenXiangTiShi.visible = true;
                                NativeUiHelper.Clear(true);
                                Global.RemovePropPage();
                            });
                        }

                    }, null, null, true);

                }
                else
                {
                    // On failure the server message is shown as a tip, and the get and bag buttons
                    // are hidden.
                    Global.ShowTip(response.data.msg);
                    Global.m_AR_HUD.m_RedBagPage.m_ButtonGetRedBag.visible = false;
                    Global.m_AR_HUD.m_RedBagPage.m_BagButton.visible = false;
                }

            }, null, null, true);
    }

    /// <summary>
    /// 截图，完成后执行回调
    /// </summary>
    /// <param name="afterAction"></param>
    public static void ScreenCapture(Action afterAction)
    {
        // The GUI is hidden before the capture; afterAction is handed to ScreenShot.Capture.
        Global.HideGUI();

        ScreenShot sc = UnityEngine.Object.FindObjectOfType<ScreenShot>();

        // An existing ScreenShot component in the scene is reused; otherwise a new GameObject is
        // created to hold one.
        if (sc == null)
        {
            GameObject g = new GameObject();
            sc = g.AddComponent<ScreenShot>();

        }
        else
        {
            sc = UnityEngine.Object.FindObjectOfType<ScreenShot>();
        }
        sc.Capture(afterAction);
    }
}
