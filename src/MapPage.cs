/*
 * Runs the persistent map screen of a location-based red-packet game and connects it to the AR
 * capture view, the HUD and many backend calls. Start registers the single instance, shows the
 * HUD, fires the one-off info requests and subscribes to location changes. Update then polls the
 * server every 6 to 10 seconds for keepalive, missed money, level and recent avatars. The avatars
 * are queued and fed one at a time into the HUD list by a coroutine. Other methods pin the
 * player's own red packets or messages onto the map, drive the koala lock-and-tap capture, open
 * the AR scene (checking the red packet type first), and run the multi-page withdraw-password and
 * tag-editing flows. Most state is shared through static fields and the Global class, so Inst must
 * be set by Start before any static helper that starts a coroutine.
 */
using System;
using System.Collections;
using com.ootii.Messages;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cn.bmob.api;
using cn.bmob.response;
using DG.Tweening;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using EasyAR;
using FairyGUI;
using GoLib;
using GoMap;
using WelroTor.Networking.GoCash;
using WelroTor.Networking.GoChat;
using WelroTor.Networking.GoEvent;
using WelroTor.Networking.GoHeartBeat;
using WelroTor.Networking.GoPay;
using WelroTor.Networking.GoRedpack;
using WelroTor.Networking.GoSockpuppet;
using WelroTor.Networking.GoTags;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoWeChat;
using WelroTor.Response;
using WelroTor.Request;
using KoalaGoApp.KoalaGoAppGUI;
using WelroTor.Networking.GoMiMa;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// ReSharper disable StringLiteralTypo

public class MapPage : MonoBehaviour
{
    public enum InfoType
    {
        Nickname,
        Phone,
        Brief,
        Feed,
        Tag
    }

    public GameObject ARPrefab;

    /// <summary>
    ///     The AR behaviour.
    /// </summary>
    private GameObject arBehaviour;

    /// <summary>
    /// Instantiates ARPrefab lazily on first read and reuses that object afterwards; it goes
    /// through Inst, so it can only be read after Start has run.
    /// </summary>
    public static GameObject ArBehaviour
    {
        get
        {
            if (Inst.arBehaviour == null)
            {
                Inst.arBehaviour = Instantiate(Inst.ARPrefab);
            }

            return Inst.arBehaviour;
        }
    }

    /// <summary>
    ///     The back button.
    /// </summary>
    private GObject _backBtn;

    /// <summary>
    ///     The UI container.
    /// </summary>
    private GComponent _demoContainer;

    private List<string> avatarNames = new List<string>
    {
        "head_r1_c17",
        "head_r1_c19",
        "head_r2_c21",
        "head_r2_c23",
        "head_r2_c25",
        "head_r2_c27"
    };

    private bool selectedFemale;
    private int avatarCurrIndex;

    /// <summary>
    /// Maps user_id to avatar URL from the recent-avatar poll; a repeated user_id overwrites the
    /// earlier URL, while AvatarList below still gets one entry per response item.
    /// </summary>
    private readonly Dictionary<string, string> UserAvatarDict = new Dictionary<string, string>();
    /// <summary>
    /// FIFO queue of avatar URLs: Update appends to it from the server, and AddAvatarToList removes
    /// from the front one at a time.
    /// </summary>
    private readonly List<string> AvatarList = new List<string>();

    /// <summary>
    /// The last selected index.
    /// </summary>
    private int lastSelectedIndex;

    /// <summary>
    /// Seconds since the last poll in Update; it restarts at a random 0–4 rather than 0, so polls
    /// come every 6 to 10 seconds.
    /// </summary>
    private float elapsedTime;

    /// <summary>
    /// Taps counted after the koala is locked; capture finishes when this reaches CaptureTapMax,
    /// which nothing in this class assigns.
    /// </summary>
    private int CaptureTapCount;
    private int CaptureTapMax;

    public static List<GetChargePlansResponseData> RechargePlans = new List<GetChargePlansResponseData>();

    /// <summary>
    /// Fixed recharge options; in every entry Price is Money times 100.
    /// </summary>
    public static List<RechargeInfo> recharges = new List<RechargeInfo>
    {
        new RechargeInfo {Price = 500, Money = 5 },
        new RechargeInfo {Price = 1000, Money = 10 },
        new RechargeInfo {Price = 2000, Money = 20 },
        new RechargeInfo {Price = 5000, Money = 50 },
        new RechargeInfo {Price = 10000, Money = 100 },
        new RechargeInfo {Price = 20000, Money = 200 },
    };

    public static KoalaGoApp.KoalaGoAppGUI.UI_GameHUD GameHud{ get; set; }
    /// <summary>
    /// The single live MapPage set in Start; static helpers such as FocusNativeEdit and ArBehaviour
    /// start coroutines or instantiate through it.
    /// </summary>
    public static MapPage Inst;

    public static Animator profileRoleModel;
    public static  IEnumerator autoRoleIdle;
    
    /// <summary>
    /// The player's own red packet waiting to be pinned on the map; msgData reads and writes this
    /// same field, so a message and a red packet can't be pending at once.
    /// </summary>
    public static GetKLRedpackListResponseData buryData;

    public static AsyncOperation AsyOpe;
    /// <summary>
    /// AR scene load state: 0 means idle, 1 means loading and 2 means loaded and active;
    /// DisplayARScene only starts a load from 0.
    /// </summary>
    public int progress;

    /// <summary>
    /// Only valid once GameHud has been assigned; before that, every MapHud access throws.
    /// </summary>
    public static UI_MapHUD MapHud
    {
        get { return GameHud.m_MapHud; }
    }

    //* 消除答题输入卡顿完成
    public static readonly float NativeEditDelay = 0.5f;

    public static bool isBuryOp = false;

    //* 锁定考拉动画
    public void KoalaLock()
    {
        // Locks the current koala. It shows the lock effect, fills the capture ring, switches the
        // aim controller to state 2 (the coroutine moves it to 3 after two seconds) and turns on
        // the touch button for the follow-up taps.
        Global.m_AR_HUD.m_SuoDingXiaoGuo.visible = true;
        Global.m_AR_HUD.m_SuoDingXiaoGuo.m_YanSe.selectedIndex = 1;

        Global.m_AR_HUD.m_LockFx.m_CaptureProgress.fillAmount = 1f;
        Global.m_AR_HUD.m_LockFx.m_MiaoZhunQi.selectedIndex = 2;

        StartCoroutine(LockKoalaFinish());

        Global.m_AR_HUD.m_LockFx.m_KoalaTouchButton.enabled = true;

        Global.m_AR_HUD.m_SuoDingXiaoGuo.visible = false;

        // Marking it captured sends the next KoalaOpenBox tap to the counting branch instead of
        // locking again.
        Global.currentKoala.captured = true;

        // Parenting under the koala camera keeps the model fixed in view while the phone moves.
        Global.currentKoala.transform.parent = Global.KoalaCamera.transform;

        // Starts a 10-second window for CaptureCountDown and clears the taps from any earlier
        // lock.
        IsCaptureCountDown = 10f;
        CaptureTapCount = 0;
    }

    /// <summary>
    /// Advances the aim indicator to its final state two seconds after KoalaLock.
    /// </summary>
    IEnumerator LockKoalaFinish()
    {
        yield return new WaitForSeconds(2);
        Global.m_AR_HUD.m_LockFx.m_MiaoZhunQi.selectedIndex = 3;
    }

    /// <summary>
    /// Throttled server poll: frames add to elapsedTime until it reaches 10 s. For example, with a
    /// reset value of 3.2 the next poll runs about 6.8 s later.
    /// </summary>
    private void Update()
    {
        if (this.elapsedTime < 10f)
        {
            this.elapsedTime += Time.deltaTime;
            return;
        }

        // Resetting to a random value rather than 0 makes the interval vary between 6 and 10
        // seconds.
        this.elapsedTime = UnityEngine.Random.Range(0f, 4f);

        // No poll request is sent until a location manager exists, although the timer still
        // resets.
        if (Global.LocationManager != null)
        {
            new Keepalived().SendWithoutDebug(new KeepalivedRequest
            {
                latitude = GoHelper.MyBaiduLocation.wgLat,
                longitude = GoHelper.MyBaiduLocation.wgLon
            }, response => { }, null, null);

            new GetMissKlRedpack().SendWithoutDebug(new GetMissKlRedpackRequest(), response =>
            {
                // response.data is added to the running total, which is kept in hundredths and
                // shown with two decimals, so a total of 1234 displays as 12.34.
                Global.missingMoney += response.data;
                MapHud.m_MissingMoney.text = string.Format("{0:F2}元", Global.missingMoney / 100f);
            }, null, null);

            new GetUserLevelInfo().SendWithoutDebug(new GetUserLevelInfoRequest(),
                response => { Global.UpdateRoleLevelInfo(response.data); }, null, null);

            // Each avatar returned here is queued, and AddAvatarToList later shows them one at a
            // time.
            new GetLatelyFetchUserAvatar().Send(new GetLatelyFetchUserAvatarRequest(), response =>
            {
                if (response.data != null)
                {
                    foreach (var data in response.data)
                    {
                        UserAvatarDict[data.user_id] = data.avatar;
                        AvatarList.Add(data.avatar);
                    }
                }
            }, null, null);
            // Refetches the place name only while the location label is still empty.
            if (string.IsNullOrEmpty(MapHud.m_Location.text))
            {
                GoHelper.RefreshBaiduPlaceInfo();
            }

            DataRefresh.RefreshPoints();
        }
    }

    /// <summary>
    /// Hides the AR koala view and disables and greys out the Go button; used when the capture
    /// window ends and when the red bag page opens.
    /// </summary>
    public static void DisappearKoala()
    {
        Global.KoalaCamera.enabled = false;
        Global.m_AR_HUD.m_SuoDingXiaoGuo.visible = false;
        Global.m_AR_HUD.m_GoButton.enabled = false;
        Global.m_AR_HUD.m_GoButton.grayed = true;
    }

    /// <summary>
    /// Capture countdown in seconds; -1 means stopped, and anything below -0.5 is treated as
    /// stopped.
    /// </summary>
    private float IsCaptureCountDown = -1;

    /// <summary>
    /// Counts down IsCaptureCountDown each time it is called. Once it drops below zero it stops at
    /// -1 and calls DisappearKoala, but only if the AR HUD exists.
    /// </summary>
    private void CaptureCountDown()
    {
        if (IsCaptureCountDown < -0.5f)
        {
            return;
        }

        IsCaptureCountDown -= Time.deltaTime;
        if (IsCaptureCountDown < 0)
        {
            IsCaptureCountDown = -1;

            if (Global.m_AR_HUD != null)
            {
                DisappearKoala();
            }
        }
    }

    /// <summary>
    /// Takes a cell from the list pool, loads the avatar image into the icon of its second child,
    /// and inserts it at the top so the newest avatar comes first.
    /// </summary>
    private void AddAvatar(string avatarUrl)
    {
        GList list = MapHud.m_AvatarList;
        GComponent avatar = list.GetFromPool("ui://nbkfkx56lt3i2q").asCom;
        if (avatar != null)
        {
            ImageDownHelper.LoadAvatar(avatar.GetChildAt(1).asLabel.GetChild("icon").asLoader, avatarUrl);
            list.AddChildAt(avatar, 0);
        }

        // Trims from the bottom so the list holds at most 10 cells; with 11 items, index 10 goes
        // back to the pool.
        while (list.numItems > 10)
        {
            list.RemoveChildToPoolAt(list.numItems - 1);
        }
    }

    /// <summary>
    /// Endless loop started from OnEnable. After the first delay it takes at most one queued avatar
    /// every 0.5–2.5 seconds, so a burst from the server is shown gradually.
    /// </summary>
    private IEnumerator AddAvatarToList(float delay)
    {
        yield return new WaitForSeconds(delay);
        while (true)
        {
            if (AvatarList.Count > 0)
            {
                AddAvatar(AvatarList[0]);
				AvatarList.RemoveAt(0);
            }

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2.5f));
        }
    }

    /// <summary>
    /// Opens the red bag page for the selected packet or store. Packets of type 3 go straight to
    /// the coupon fetch and return before the koala view is hidden.
    /// </summary>
    public static void ShowRedBag()
    {
        if (Global.currentRedpack != null)
        {
            if (Global.currentRedpack.redpack_type == 3)
            {
                if (Application.isEditor)
                    Debug.LogError("FetchCouponRedpack success");

                AR_HUD_Controller.FetchCouponRedpack();
                return;
            }
        }

        // From here on the AR koala view is replaced by the red bag page and its password input.
        DisappearKoala();
        Global.m_AR_HUD.m_RedBagPage.m_PwdInput.visible = true;

        if (Global.currentRedpack != null)
        {
            // is_encrypt 1 shows the password hint and 0 hides it; any other value leaves the hint
            // as it was.
            if (Global.currentRedpack.is_encrypt == 1) // 需要口令
            {
                Global.m_AR_HUD.m_YunXing.selectedIndex = 2;
                Global.m_AR_HUD.m_RedBagPage.m_KouLingTiShi.visible = true;
            }

            if (Global.currentRedpack.is_encrypt == 0) // 不需要口令
            {
                Global.m_AR_HUD.m_YunXing.selectedIndex = 2;
                Global.m_AR_HUD.m_RedBagPage.m_KouLingTiShi.visible = false;
            }
        }

        // Reuses the avatar texture already loaded into the info panel instead of downloading it
        // again.
        Global.m_AR_HUD.m_RedBagPage.m_Avatar.GetChild("icon").asLoader.texture =
            Global.m_AR_HUD.m_HongBaoXinXi.m_Avatar.GetChild("icon").asLoader.texture;

        // Store info takes precedence. With a store, the source label shows the store name and the
        // money label is left as it was; without one, the packet owner's nickname and the buried
        // amount are shown, 500 becoming 5.00.
        if (Global.currentStoreInfo != null)
        {
            Global.m_AR_HUD.m_YunXing.selectedIndex = 2;
            Global.m_AR_HUD.m_RedBagPage.m_ZhuangTai.selectedIndex = 2;
            Global.m_AR_HUD.m_RedBagPage.m_SourceLabel.text = string.Format("{0}",
                Global.currentStoreInfo.name);
        }
        else
        {
            Global.m_AR_HUD.m_RedBagPage.m_SourceLabel.text = string.Format("{0}",
                Global.currentRedpackUserInfo.nickname);
            Global.m_AR_HUD.m_RedBagPage.m_MoneyLabel.text = string.Format("在这里埋下了{0:F2}元",
                Global.currentRedpack.total_kl_money / 100f);
        }
    }

    /// <summary>
    /// Shows the Go wave effect two seconds after StartShowWaveEffect is called.
    /// </summary>
    private IEnumerator ShowWaveEffect()
    {
        yield return new WaitForSeconds(2);
        MapHud.m_GoWave.visible = true;
    }

    /// <summary>
    /// The two share hints are mutually exclusive: each of these methods shows its own hint and
    /// hides the other.
    /// </summary>
    public static void ShowMaiHongBaoTiShi()
    {
        MapHud.m_MaiLeHongBaoFenXiangTiShi.visible = true;
        MapHud.m_FaXianBaoZangFenXiangTiShi.visible = false;
    }

    public static void ShowFaXianBaoZangFenXiangTiShi()
    {
        MapHud.m_FaXianBaoZangFenXiangTiShi.visible = true;
        MapHud.m_MaiLeHongBaoFenXiangTiShi.visible = false;
    }

    /// <summary>
    /// Binds the UI packages, registers the instance, shows the HUD, sends the one-off requests and
    /// hooks location events.
    /// </summary>
    private void Start()
    {
        KoalaGoAppGUIBinder.BindAllBase();
        // Must be set before anything that goes through Inst, such as FocusNativeEdit or
        // ArBehaviour.
        Inst = this;
        // Keeps this object and its coroutines alive when other scenes load.
        DontDestroyOnLoad(gameObject);

        GameHUD_Controller.Show();

        // Starting at 9 makes the first Update poll happen about one second after start instead of
        // ten.
        this.elapsedTime = 9;
        RequestInfo();
        if (Global.LocationManager != null)
        {
            // Both the initial origin and later location changes refresh the map points through
            // the same handler.
            Global.LocationManager.onOriginSet += LocationManagerOnLocationChanged;
            Global.LocationManager.onLocationChanged += LocationManagerOnLocationChanged;
        }
    }

    /// <summary>
    /// Starts a new avatar feed loop each time the component is enabled; the 0.5 s delay comes
    /// before the first avatar is taken.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(AddAvatarToList(0.5f));
    }

    /// <summary>
    /// Sends four independent requests whose callbacks update UI or Global when they arrive: daily
    /// sign-in, event ad, default keyword and keyword templates.
    /// </summary>
    private void RequestInfo()
    {
        new GetTodaySign().Send(new GetTodaySignRequest(), response =>
        {
            if (response != null)
            {
                // The sign-in popup appears only when the server reports sign_show as 0.
                if (response.data != null && response.data.sign_show == 0)
                {
                    var checkinPage = UI_TipExp.CreateInstance();
                    checkinPage.m_ZhuangTai.selectedIndex = 1;
                    Navigation.Push(checkinPage, checkinPage.m_CloseButton);
                    checkinPage.m_Days.text = response.data.sign_day.ToString();
                    checkinPage.m_Exp.text = response.data.sign_exp.ToString();
                    checkinPage.m_ExpAnime.Play();
                    // Reports to the server that the sign-in popup was shown; the response is
                    // ignored.
                    new UpdateTodaySignShow().Send(new UpdateTodaySignShowRequest(),
                        showResponse => { }, null, null);
                    checkinPage.m_CloseButton.onClick.Add(() => { Global.RemovePage(checkinPage); });
                }
            }
            else
            {
                Debug.LogError("the GetTodaySign request is null call back");
            }
        }, null, null);

        new GetEventInfo().Send(new GetEventInfoRequest(), response =>
        {
            if (response != null)
            {
                // The ad is shown only when the ad widget exists and an image link is present.
                if (response.data != null
                    && !string.IsNullOrEmpty(response.data.event_image_link)
                    && MapHud.m_AdShow != null)
                {
                    MapHud.m_AdShow.visible = true;
                    ImageDownHelper.LoadImage(MapHud.m_AdShow.GetChild("icon").asLoader,
                        response.data.event_image_link);
                    // With no event URL the ad is shown but can't be clicked; otherwise a click
                    // opens a page that loads event_url as an image.
                    if (string.IsNullOrEmpty(response.data.event_url))
                    {
                        MapHud.m_AdShow.enabled = false;
                    }
                    else
                    {
                        MapHud.m_AdShow.onClick.Add(() =>
                        {

                            UI_AdLoader adPage = UI_AdLoader.CreateInstance();
                            Navigation.Push(adPage);
                            adPage.m_CloseButton.onClick.Add(() => { Global.RemovePage(adPage); });
                            ImageDownHelper.LoadImage(adPage.m_AdShowPic.GetChild("icon").asLoader,
                                response.data.event_url);
                        });
                    }
                }
            }
            else
            {
                Debug.LogError("the GetEventInfo request is null call back");
            }
        }, null, null);

        new GetDefaultKeyword().Send(new NoParamRequest(), response =>
        {
            Global.DefaultRedpackKeyword = response.data;
        }, null, null);

        new GetRedpackKeywordTemplates().Send(new NoParamRequest(), response =>
        {
            // Keeps the existing templates when the server returns null or an empty list.
            if (response.data != null && response.data.Count > 0)
            {
                Global.DefaultRedpackKeywords = response.data;
            }
        }, null, null);
    }

    private void LocationManagerOnLocationChanged(Coordinates origin)
    {
        DataRefresh.RefreshPoints();
    }

    /// <summary>
    /// Draws the player's just-buried packet on the map right away. Packets are grouped by an id
    /// computed from their coordinates, and a new group is created when none matches.
    /// </summary>
    public void PinASelfRedpackToMap()
    {
        if (buryData != null)
        {
            var packId = Global.CalculateId(buryData.latitude, buryData.longitude);

            var dictionaryIndex = Global.packList.FindIndex(o => o.Id == packId);
            var coordinatesIndex = 0;
            // For a new group the packet is its only entry, so buildIndex below is 0 and
            // coordinatesIndex is 0.
            if (dictionaryIndex < 0)
            {
                Global.packList.Add(new GetKlRedpackPackListResponseData
                {
                    latitude = buryData.latitude,
                    longitude = buryData.longitude,
                    packList = new List<GetKLRedpackListResponseData> {buryData}
                });
                dictionaryIndex = Global.packList.Count - 1;
            }
            else
            {
                // The group may already hold this packet from a refresh; when it doesn't, it is
                // inserted at the front. For example, a group of 3 becomes 4 with coordinatesIndex
                // 0 and buildIndex 3.
                var coordinatesResponseData = Global.packList[dictionaryIndex].packList;
                coordinatesIndex = coordinatesResponseData.FindIndex(o => o.redpack_id == buryData.redpack_id);
                if (coordinatesIndex < 0) // 如果埋红包时finish还没有走完
                {
                    Global.packList[dictionaryIndex].packList.Insert(0, buryData);
                    coordinatesIndex = 0;
                }
            }

            // buildIndex is always the last index of the group, which is not necessarily the
            // position of the new packet.
            var buildIndex = Global.packList[dictionaryIndex].packList.Count - 1;

            GOKoalaGo.Inst.MakePositionBuild(0, true, Global.packList[dictionaryIndex], packId,
                new Coordinates(buryData.latitude, buryData.longitude), true, buildIndex, coordinatesIndex);

            Global.SendRedBagOrMsg = false;
            ShowMaiHongBaoTiShi();
        }

        // Cleared on both paths so the same packet isn't pinned twice.
        buryData = null;
    }

    /// <summary>
    /// Same grouping as PinASelfRedpackToMap, but for a message. Unlike that method, when the
    /// message is already in the group it isn't drawn again; the method only restores touch and
    /// returns.
    /// </summary>
    public void PinASelfMessageToMap()
    {
        if (msgData != null)
        {
            var packId = Global.CalculateId(msgData.latitude, msgData.longitude);

            var dictionaryIndex = Global.packList.FindIndex(o => o.Id == packId);
            var coordinatesIndex = 0;
            if (dictionaryIndex < 0)
            {
                Global.packList.Add(new GetKlRedpackPackListResponseData
                {
                    latitude = msgData.latitude,
                    longitude = msgData.longitude,
                    packList = new List<GetKLRedpackListResponseData> {msgData}
                });

                dictionaryIndex = Global.packList.Count - 1;
            }
            else
            {
                var coordinatesResponseData = Global.packList[dictionaryIndex].packList;
                // buryData here is the same object as msgData, because msgData is a property over
                // buryData.
                coordinatesIndex = coordinatesResponseData.FindIndex(o => o.redpack_id == buryData.redpack_id);
                if (coordinatesIndex < 0) // 如果埋红包时finish还没有走完
                {
                    Global.packList[dictionaryIndex].packList.Insert(0, msgData);
                    coordinatesIndex = 0;
                }
                else
                {
                    // A map refresh already has the message and draws it; the map takes touch again as after a pin.
                    Global.SendRedBagOrMsg = false;
                    if (DragEventControll.Inst != null)
                        DragEventControll.Inst.m_Touch.enabled = true;
                    msgData = null;
                    return;
                }
            }

            var buildIndex = Global.packList[dictionaryIndex].packList.Count - 1;

            GOKoalaGo.Inst.MakePositionBuild(0, true, Global.packList[dictionaryIndex], packId,
                new Coordinates(msgData.latitude, msgData.longitude), true, buildIndex, coordinatesIndex);

            Global.SendRedBagOrMsg = false;
        }

        // Setting msgData also clears buryData.
        msgData = null;
    }

    /// <summary>
    /// Opens the share menu with WeChat and WeChat Moments. Both use the player's avatar as the
    /// image and a webpage link to url.
    /// </summary>
    public static void ShowWeChatShareMenu(string title, string desc, string url)
    {
        Debug.Log("分享请求URL：" + url);

        var ss = FindObjectOfType<cn.sharesdk.unity3d.ShareSDK>();
        var content = new cn.sharesdk.unity3d.ShareContent();
        content.SetTitle(title);
        content.SetText(desc);
        content.SetUrl(url);
        content.SetImageUrl(Global.currentUserInfo.avatar);
        content.SetShareType(cn.sharesdk.unity3d.ContentType.Webpage);

        // The Moments override uses desc as its title and has no body text, because Moments shows
        // only a title.
        var friendContent = new cn.sharesdk.unity3d.ShareContent();
        friendContent.SetTitle(desc);
        friendContent.SetUrl(url);
        friendContent.SetImageUrl(Global.currentUserInfo.avatar);
        friendContent.SetShareType(cn.sharesdk.unity3d.ContentType.Webpage);
        content.SetShareContentCustomize(cn.sharesdk.unity3d.PlatformType.WeChatMoments, friendContent);

        // The two 100 arguments are the screen position passed to the platform menu.
        ss.ShowPlatformList(new[] {cn.sharesdk.unity3d.PlatformType.WeChat, cn.sharesdk.unity3d.PlatformType.WeChatMoments}, content, 100, 100);
    }

    public void StartShowWaveEffect()
    {
        StartCoroutine(ShowWaveEffect());
    }

    /// <summary>
    /// Every 10 seconds, checks layer 0 of Global.currentRole and plays "stand" on the given
    /// animator if the "bury" state is active, so the role doesn't stay in the bury pose.
    /// </summary>
    public IEnumerator AutoRoleIdle(Animator role)
    {
        while (true)
        {
            yield return new WaitForSeconds(10f);
            var stateInfo = Global.currentRole.GetCurrentAnimatorStateInfo(0);

            if (stateInfo.IsName("bury"))
            {
                role.Play("stand");
            }
        }
    }

 
    /// <summary>
    /// Password setup flow: the phone page sends a captcha, then two pages each collect six digits
    /// from an on-screen keypad, and matching entries are sent with the phone and code. afterAction
    /// runs on the phone page back button and on success; backAction runs only on back.
    /// </summary>
    public static void ShowPwdSettingPage(Action afterAction, Action backAction)
    {
        var phonePage = UI_MyPhoneInfoEditorPage.CreateInstance();
        Navigation.Push(phonePage, phonePage.m_BackButton);
        phonePage.m_BackButton.onClick.Add(() =>
        {
            if (afterAction != null) afterAction();
            if (backAction != null) backAction();
            Global.RemovePage(phonePage);
        });
        phonePage.m_c1.selectedIndex = 1;
        var phoneEditBox = NativeUiHelper.Create(phonePage.m_ShouJiHaoMa);
        var codeEditBox = NativeUiHelper.Create(phonePage.m_YanZhengMa);
        // Focus and cursor color are applied after NativeEditDelay through the Inst coroutine, so
        // Inst must already exist.
        FocusNativeEdit(phoneEditBox, Global.DefaultCursorColor, new List<NativeEditBox>{codeEditBox});
        phonePage.m_HuoQuDuanXin.onClick.Add(() =>
        {
            new SendWithdrawPwdCaptcha().Send(new SendWithdrawPwdCaptchaRequest
            {
                phone = phoneEditBox.text
            }, response => { Global.ShowTip(response.data.msg); }, null, null);
        });
        
        GoHelper.RegisterObserveListenerAndRun(ObserveType.Phone, () =>
        {
            phoneEditBox.text = Global.currentUserInfo.phone;
        }, phonePage);
        
        // Save requires a captcha code. It then removes the native edit boxes, which would
        // otherwise cover the password page, before pushing that page.
        phonePage.m_SaveButton.onClick.Add(() =>
        {
            if (string.IsNullOrEmpty(codeEditBox.text))
            {
                Global.ShowTip("没有输入验证码");
                return;
            }

            var phone = phoneEditBox.text;
            var c = codeEditBox.text;

            NativeUiHelper.Clear(false);

            var pwdInputPage = UI_PwdInputPage.CreateInstance();
            pwdInputPage.m_ZhuangTai.selectedIndex = 1;
            Navigation.Push(pwdInputPage, pwdInputPage.m_backButton);
            // Going back from the first password page recreates the phone and code boxes, because
            // NativeUiHelper.Clear removed them.
            pwdInputPage.m_backButton.onClick.Add(() =>
            {
                Global.RemovePage(pwdInputPage);
                phoneEditBox = NativeUiHelper.Create(phonePage.m_ShouJiHaoMa);
                codeEditBox = NativeUiHelper.Create(phonePage.m_YanZhengMa);
                FocusNativeEdit(phoneEditBox, Global.DefaultCursorColor, new List<NativeEditBox>{codeEditBox});
            });
            // The six display slots; the digit count indexes into this array, so the next slot
            // filled is inputs[inputNums.Count].
            var inputs = new[]
            {
                pwdInputPage.m_pwdInput0, pwdInputPage.m_pwdInput1, pwdInputPage.m_pwdInput2,
                pwdInputPage.m_pwdInput3, pwdInputPage.m_pwdInput4, pwdInputPage.m_pwdInput5
            };
            var inputNums = new List<string>();
            pwdInputPage.m_PwdKeyboard.m_LeiXing.selectedIndex = 1;
            // Runs when the first entry reaches six digits and opens a second page to confirm the
            // password.
            Action inputFinish = () =>
            {
                var pwdInputPage2 = UI_PwdInputPage.CreateInstance();
                pwdInputPage2.m_ZhuangTai.selectedIndex = 2;
                Navigation.Push(pwdInputPage2, pwdInputPage2.m_backButton);
                pwdInputPage2.m_backButton.onClick.Add(() => { Global.RemovePage(pwdInputPage2); });
                var inputs2 = new[]
                {
                    pwdInputPage2.m_pwdInput0, pwdInputPage2.m_pwdInput1, pwdInputPage2.m_pwdInput2,
                    pwdInputPage2.m_pwdInput3, pwdInputPage2.m_pwdInput4, pwdInputPage2.m_pwdInput5
                };
                var inputNums2 = new List<string>();

                pwdInputPage2.m_PwdKeyboard.m_LeiXing.selectedIndex = 1;
                Action inputFinish2 = () =>
                {
                    // Compares both entries digit by digit; the first mismatch shows a tip and
                    // sends nothing.
                    if (inputNums2.Count != inputNums.Count)
                    {
                        Global.ShowTip("两次密码长度不一致");
                        return;
                    }

                    for (var i = 0; i < inputNums2.Count; i++)
                    {
                        if (inputNums2[i] != inputNums[i])
                        {
                            Global.ShowTip("两次密码不一致");
                            return;
                        }
                    }

                    // Digits are joined in entry order, so pressing 1,2,3,4,5,6 sends "123456".
                    var pwdSB = new System.Text.StringBuilder();
                    inputNums.ForEach(o => { pwdSB.Append(o); });
                    Global.ShowLoading();
                    new SetWithdrawPwd().Send(new SetWithdrawPwdRequest
                    {
                        code = codeEditBox.text,
                        phone = phoneEditBox.text,
                        pwd = pwdSB.ToString()
                    }, response =>
                    {
                        Global.HideLoading();
                        Global.ShowTip(response.data.msg);
                        // Only status 1 closes all three pages and stores the new phone; other
                        // statuses leave the pages open with the server message shown.
                        if (response.data.status == 1)
                        {
                            if (afterAction != null) afterAction();
                            Global.UpdatePhone(phoneEditBox.text);
                            Global.RemovePage(phonePage);
                            Global.RemovePage(pwdInputPage);
                            Global.RemovePage(pwdInputPage2);
                        }
                    }, null, null);
                };

                // Each digit comes from the pressed button's title; presses after the sixth are
                // ignored, and the sixth triggers the comparison.
                Action<EventContext> numAction2 = context =>
                {
                    if (inputNums2.Count >= 6) return;
                    var gb = (GButton)context.sender;

                    inputs2[inputNums2.Count].text = "●";
                    inputNums2.Add(gb.title);

                    if (inputNums2.Count == inputs2.Length)
                    {
                        inputFinish2();
                    }
                };

                // Deleting removes the last digit and blanks its slot: with 3 digits, index 2 is
                // removed and inputs[2] is cleared.
                Action<EventContext> delAction2 = context =>
                {
                    if (inputNums2.Count < 1) return;
                    inputNums2.RemoveAt(inputNums2.Count - 1);
                    inputs2[inputNums2.Count].text = string.Empty;
                };


                var nums2 = new[]
                {
                    pwdInputPage2.m_PwdKeyboard.m_Num0, pwdInputPage2.m_PwdKeyboard.m_Num1,
                    pwdInputPage2.m_PwdKeyboard.m_Num2, pwdInputPage2.m_PwdKeyboard.m_Num3,
                    pwdInputPage2.m_PwdKeyboard.m_Num4, pwdInputPage2.m_PwdKeyboard.m_Num5,
                    pwdInputPage2.m_PwdKeyboard.m_Num6, pwdInputPage2.m_PwdKeyboard.m_Num7,
                    pwdInputPage2.m_PwdKeyboard.m_Num8, pwdInputPage2.m_PwdKeyboard.m_Num9
                };
                foreach (var num2 in nums2)
                {
                    num2.onClick.Add(context => { numAction2(context); });
                }

                pwdInputPage2.m_PwdKeyboard.m_Del.onClick.Add(context => { delAction2(context); });
            };

            Action<EventContext> numAction = context =>
            {
                // Same keypad logic as the confirm page: a mask dot in the next slot, the button
                // title stored, and completion when all six slots are filled.
                if (inputNums.Count >= 6) return;
                var gb = (GButton)context.sender;

                inputs[inputNums.Count].text = "●";
                inputNums.Add(gb.title);

                if (inputNums.Count == inputs.Length)
                {
                    inputFinish();
                }
            };

            Action<EventContext> delAction = context =>
            {
                if (inputNums.Count < 1) return;
                inputNums.RemoveAt(inputNums.Count - 1);
                inputs[inputNums.Count].text = string.Empty;
            };


            var nums = new[]
            {
                pwdInputPage.m_PwdKeyboard.m_Num0, pwdInputPage.m_PwdKeyboard.m_Num1, pwdInputPage.m_PwdKeyboard.m_Num2,
                pwdInputPage.m_PwdKeyboard.m_Num3, pwdInputPage.m_PwdKeyboard.m_Num4, pwdInputPage.m_PwdKeyboard.m_Num5,
                pwdInputPage.m_PwdKeyboard.m_Num6, pwdInputPage.m_PwdKeyboard.m_Num7, pwdInputPage.m_PwdKeyboard.m_Num8,
                pwdInputPage.m_PwdKeyboard.m_Num9
            };
            foreach (var num in nums)
            {
                num.onClick.Add(context => { numAction(context); });
            }

            pwdInputPage.m_PwdKeyboard.m_Del.onClick.Add(context => { delAction(context); });
        });
    }

    /// <summary>
    /// Shows the main tag and a virtual list of sub-tags with one extra "add" cell at the end.
    /// Nothing happens when the user has no tags.
    /// </summary>
    public static void RefreshTagDisplay(UI_MyInfoPage myInfoPage)
    {
        if (Global.currentUserInfo.tags != null)
        {
            myInfoPage.m_JobLabel.title = Global.currentUserInfo.tags.tagName;

            // Cleared before adding, because this method runs again after every tag change and
            // would otherwise stack handlers.
            myInfoPage.m_JobLabel.onClick.Clear();
            myInfoPage.m_JobLabel.onClick.Add(() =>
            {
                MyTagsPageController.Show(()=>RefreshTagDisplay(myInfoPage), false);
            });

            myInfoPage.m_TagList.SetVirtual();
            // Indices below the sub-tag count use the editable cell and the last index uses the
            // add cell. With 2 sub-tags, numItems is 3, indices 0 and 1 are edit cells and index 2
            // is the add cell.
            myInfoPage.m_TagList.itemProvider = index =>
            {
                if (index < GetUserSubTagCount)
                {
                    return "ui://nbkfkx56m03ec2";
                }
                else
                {
                    return "ui://nbkfkx56nqfjc5";
                }
            };
            myInfoPage.m_TagList.itemRenderer = (index, item) =>
            {
                if (index < GetUserSubTagCount)
                {
                    Debug.Log("小于2");
                    var cell = (UI_TagListItemEdit)item;
                    cell.title = Global.currentUserInfo.tags.subTags[index].tagName;
                    cell.m_DelButton.onClick.Clear();
                    cell.m_DelButton.onClick.Add(() =>
                    {
                        // The virtual list recycles cells, so the item index is recomputed from
                        // the cell's current child position at click time instead of being
                        // captured when the cell is rendered.
                        var cellIndex = myInfoPage.m_TagList.ChildIndexToItemIndex(myInfoPage.m_TagList.GetChildIndex(cell));
                        if (cellIndex > -1)
                        {
                            new DelTags().Send(
                                new DelTagsRequest
                                {
                                    tagId = Global.currentUserInfo.tags.subTags[cellIndex].tagId
                                }, delResponse =>
                                {
                                    if (delResponse.data.status == 1)
                                    {
                                        Global.currentUserInfo.tags = delResponse.data.tags;
                                        // The server's tag set replaces the local one, and the
                                        // list is resized to the new count plus the add cell.
                                        myInfoPage.m_TagList.numItems = GetUserSubTagCount + 1;
                                        MessageDispatcher.SendMessage(ObserveType.RoleInfo.ToString());
                                    }
                                }, null, null);
                        }
                    });
                }
                else
                {
                    Debug.Log("大于等于2" + item.GetType().Name);
                    // A recycled cell of the wrong type is left unrendered.
                    if (item.GetType() != typeof(UI_TagListItemAdd)) return;
                    var cell = (UI_TagListItemAdd)item;
                    cell.onClick.Clear();
                    cell.onClick.Add(() =>
                    {
                        var addTagPage = UI_TagEditPage.CreateInstance();
                        Navigation.Push(addTagPage, addTagPage.m_CloseButton);
                        addTagPage.m_CloseButton.onClick.Add(() =>
                        {
                            Global.RemovePage(addTagPage);
                        });
                        var subTags = new List<TagType>();
                        // Empties the list so no stale items show while the sub-tags of the main
                        // tag load.
                        SetListVirtualAndMakeEmpty(addTagPage.m_TagList);
                        new GetSubTags().Send(new GetSubTagsRequest {pid = Global.currentUserInfo.tags.tagId},
                            response =>
                            {
                                if (response.data == null)
                                {
                                    return;
                                }

                                subTags.Clear();
                                subTags.AddRange(response.data);
                                addTagPage.m_TagList.itemRenderer = (i, o) =>
                                {
                                    var cItem = (UI_TagListItem)o;
                                    cItem.title = response.data[i].tagName;
                                };
                                addTagPage.m_TagList.numItems = response.data.Count;

                                // Sends comma-joined tag names to the server; on status 1 it
                                // merges returned tags that are not already present by tagId,
                                // refreshes the tag display and then runs afterAction.
                                Action<string, Action> addTagsAction = (tagNames, afterAction) =>
                                {
                                    Global.ShowLoading();
                                    // Trim(',') removes the trailing comma left by the joins, so
                                    // "a,b," is sent as "a,b".
                                    new AddTags().Send(new AddTagsRequest
                                    {
                                        pid = Global.currentUserInfo.tags.tagId,
                                        tagName = tagNames.Trim(',')
                                    }, addResponse =>
                                    {
                                        Global.HideLoading();
                                        if (!string.IsNullOrEmpty(addResponse.data.msg))
                                        {
                                            Global.ShowTip(addResponse.data.msg);
                                        }

                                        if (addResponse.data.status == 1)
                                        {
                                            if (addResponse.data.tags != null)
                                            {
                                                // Returned tags are merged by tagId rather than
                                                // replacing the list, so duplicates are skipped.
                                                foreach (var dataTag in
                                                    from dataTag in addResponse.data.tags
                                                    where !Global.currentUserInfo.tags.subTags.Exists(o =>
                                                        o.tagId == dataTag.tagId)
                                                    select dataTag)
                                                {
                                                    Global.currentUserInfo.tags.subTags.Add(dataTag);
                                                }
                                                MessageDispatcher.SendMessage(ObserveType.RoleInfo.ToString());
                                            }

                                            RefreshTagDisplay(myInfoPage);
                                            if (afterAction != null) afterAction();
                                        }
                                    }, null, null);
                                };

                                addTagPage.m_SaveButton.onClick.Add(() =>
                                {
                                    var selections = addTagPage.m_TagList.GetSelection();
                                    var sbName = new System.Text.StringBuilder();
                                    foreach (int selection in selections)
                                    {
                                        // Each selected template name is followed by a comma,
                                        // which addTagsAction trims off the end.
                                        sbName.Append(response.data[selection].tagName + ",");
                                    }

                                    addTagsAction(sbName.ToString(), () => { Global.RemovePage(addTagPage); });
                                });

                                addTagPage.m_WriteButton.onClick.Add(() =>
                                {
                                    var editPage = UI_MyInfoEditorPage.CreateInstance();
                                    Navigation.Push(editPage, editPage.m_BackButton);
                                    editPage.m_NeiRong.selectedIndex = 3;
                                    var tagEditBox = NativeUiHelper.Create(editPage.m_ContentInput3);
                                    FocusNativeEdit(tagEditBox, Global.DefaultCursorColor);
                                    editPage.m_BackButton.onClick.Add(() => { Global.RemovePage(editPage); });
                                    editPage.m_SaveButton.onClick.Add(() =>
                                    {
                                        if (string.IsNullOrEmpty(tagEditBox.text))
                                        {
                                            Global.ShowTip("请填写标签内容");
                                            return;
                                        }

                                        var selections = addTagPage.m_TagList.GetSelection();
                                        var sbName = new System.Text.StringBuilder();
                                        foreach (int selection in selections)
                                        {
                                            sbName.Append(response.data[selection].tagName + ",");
                                        }

                                        // Custom text goes after the selected names, giving for
                                        // example "a,b,custom".
                                        sbName.Append(tagEditBox.text);
                                        addTagsAction(sbName.ToString(), () =>
                                        {
                                            Global.RemovePage(addTagPage);
                                            Global.RemovePage(editPage);
                                        });
                                    });
                                });
                            }, null, null);
                    });
                }
            };
            myInfoPage.m_TagList.numItems = GetUserSubTagCount + 1;
        }
    }

    /// <summary>
    /// Returns -1 when the user has no tags, 0 when sub-tags are null, and otherwise the count;
    /// RefreshTagDisplay only uses it when tags are set, so there it is never negative.
    /// </summary>
    private static int GetUserSubTagCount
    {
        get
        {
            return Global.currentUserInfo.tags == null
                ? -1
                : Global.currentUserInfo.tags.subTags == null ? 0 : Global.currentUserInfo.tags.subTags.Count;
        }
    }

    /// <summary>
    /// Runs focusNativeEdit on Inst so static callers can delay focusing.
    /// </summary>
    public static void FocusNativeEdit(NativeEditBox edit, Color32 color, List<NativeEditBox> other = null)
    {
        Inst.StartCoroutine(Inst.focusNativeEdit(edit, color, other));
    }

    /// <summary>
    /// Waits NativeEditDelay, sets the cursor color on the other boxes and then sets color and
    /// focus on edit; a null edit only skips the focus.
    /// </summary>
    private IEnumerator focusNativeEdit(NativeEditBox edit, Color32 color, List<NativeEditBox> other)
    {
        yield return new WaitForSeconds(NativeEditDelay);
        if (other != null)
        {
            foreach (var item in other)
            {
                item.SetCursorDrawableColor(color);
            }
        }

        if (edit != null)
        {
            edit.SetCursorDrawableColor(color);
            edit.SetFocus(true);
        }
    }

    public void KoalaOpenBox()
    {           //* 锁定考拉
        // The first tap locks the koala. Later taps are counted, and capture finishes once the
        // count reaches CaptureTapMax. That field is 0 unless set, in which case the first tap
        // after locking finishes.
        if (Global.currentKoala != null)
        {
            if (Global.currentKoala.captured == false)
            {
                KoalaLock();
            }
            else
            {
                CaptureTapCount++;
                if (CaptureTapCount < CaptureTapMax)
                {
                    return;
                }

                // Stopping the countdown keeps CaptureCountDown from hiding the koala after
                // capture has finished.
                IsCaptureCountDown = -1;

                // Looks up the touch handler in the scene and forces it to finish the capture.
                FindObjectOfType<ModelTouch>().ForceFinish();
                if (Global.m_AR_HUD != null)
                {
                    if (Global.m_AR_HUD.m_GoButton != null)
                    {
                        Global.m_AR_HUD.m_GoButton.enabled = false;
                        Global.m_AR_HUD.m_LockFx.m_KoalaTouchButton.enabled = false;
                    }
                    else
                    {
                        Global.ShowTip("当前网络不佳...");
                    }
                }
                else
                {
                    Global.ShowTip("悲剧**** 数据初始化未完成");
                }
            }
        }
    }

    /// <summary>
    /// Alias for buryData; writing either one changes both.
    /// </summary>
    public static GetKLRedpackListResponseData msgData
    {
        get { return buryData; }
        set { buryData = value; }
    }

    /// <summary>
    ///     Set isVirtual to true if you need SetVirtual .
    /// </summary>
    /// <param name="list"></param>
    /// <param name="isVirtual"></param>
    public static void SetListVirtualAndMakeEmpty(GList list, bool isVirtual = false)
    {
        if (isVirtual)
        {
            list.SetVirtual();
        }

        // A no-op renderer followed by zero items empties the list without leaving an old renderer
        // pointing at stale data.
        list.itemRenderer = (index, item) => { };
        list.numItems = 0;
    }

    /// <summary>
    /// Shows the GUI, switches the HUD to the map view (index 0) and shows the map objects again.
    /// </summary>
    public void ShowMapPage()
    {
        Global.ShowGUI();
        GameHud.m_JieMian.selectedIndex = 0;
        HideController.ShowMapObjects();
    }

    public static void ShowARScene()
    {
        CheckRedBagType(DisplayARScene);
    }

    /// <summary>
    /// Runs afterAction for stores and for ordinary packets, and does nothing when neither a store
    /// nor a packet is selected.
    /// </summary>
    private static void CheckRedBagType(Action afterAction)
    {
        if (Global.currentStoreInfo == null)
        {
            if (Global.currentRedpack == null)
            {
                return;
            }

            Debug.Log("红包类型");
            // is_sockpuppet 0 opens the scene at once; any other value first goes through the
            // server calls below.
            if (Global.currentRedpack.is_sockpuppet == 0)
            {
                Debug.Log("非马甲");
                afterAction();
            }
            else
            {
                Global.ShowLoading();
                Debug.Log("马甲");
                // Chained calls: fetch a random seconds value, then add a feed for the packet, and
                // only on status 1 open the scene and report the fetch with those seconds.
                new GetRedpackRandSeconds().Send(new GetRedpackRandSecondsRequest(), response =>
                {
                    Global.fakeRedpackRandomSeconds = response.data;

                    new CallSockpuppetAddFeed().Send(new CallSockpuppetAddFeedRequest
                    {
                        id = Global.currentRedpack.redpack_id
                    }, feedResponse =>
                    {
                        Global.HideLoading();
                        if (feedResponse.data.status == 1)
                        {
                            // The scene opens before the fetch call, whose response is ignored.
                            afterAction();
                            new CallSockpuppetFetch().Send(new CallSockpuppetFetchRequest()
                            {
                                id = Global.currentRedpack.redpack_id,
                                secounds = Global.fakeRedpackRandomSeconds
                            }, fetchResponse =>
                            {
                                
                            }, null, null);
                        }
                        else
                        {
                            Global.ShowTip(feedResponse.data.msg);
                        }
                    }, null, null);
                }, null, null);
            }
        }
        else
        {
            Debug.Log("商铺类型");
            afterAction();
        }
    }

    /// <summary>
    /// Checks that the packet data and its owner info are present (a store needs neither), switches
    /// the HUD to the AR view and starts the scene load.
    /// </summary>
    private static void DisplayARScene()
    {
        if (Global.currentStoreInfo == null)
        {
            if (Global.currentRedpack == null)
            {
                Global.ShowTip("红包信息不完全");
                return;
            }

            if (Global.currentRedpackUserInfo == null)
            {
                Global.ShowTip("红包用户信息不完全");
                return;
            }
        }

        GameHud.m_JieMian.selectedIndex = 1;
        // Guards against a second load while one is running or already done.
        if (Inst.progress == 0)
        {
            AR_HUD_Controller.Show();
            HideController.HideMapObjects();

            Inst.AsyncLoadARScene();
        }
        else
        {
            Debug.LogWarning("场景已经加载中.....");
        }
    }

    public void AsyncLoadARScene()
    {
        StartCoroutine(loadARScene());
    }

    /// <summary>
    /// Loads ARScene additively. After the load, it activates the scene and sets progress to 2, or
    /// unloads it if progress was reset to 0 while loading.
    /// </summary>
    private IEnumerator loadARScene()
    {
        if (SceneManager.GetSceneByName("ARScene").isLoaded)
        {
            SceneManager.SetActiveScene(SceneManager.GetSceneByName("ARScene"));
            yield return null;
        }
        AsyOpe = SceneManager.LoadSceneAsync("ARScene", LoadSceneMode.Additive);
        // Marks loading so DisplayARScene won't start another load meanwhile.
        this.progress = 1;
        yield return AsyOpe;
        HideController.HideMapObjects();

        Scene arScene = SceneManager.GetSceneByName("ARScene");
        // progress is read again after the load because it may have been reset to 0 while the load
        // was running.
        if (Inst.progress != 0)
        {
            Debug.Log("*******************************DisplayARScene");
            SceneManager.SetActiveScene(arScene);
            Debug.Log("*******************************DisplayARScene");
            this.progress = 2;
        }
        else
        {
            SceneManager.UnloadScene("ARScene");
            Inst.progress = 0;
        }
    }

    /// <summary>
    /// Redisplays the missed-money total from Global, in hundredths shown with two decimals.
    /// </summary>
    public void AddMoney()
    {
        MapHud.m_MissingMoney.text = string.Format("{0:F2}元", Global.missingMoney / 100f);
    }
}
