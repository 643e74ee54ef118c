using System.Collections.Generic;
using com.ootii.Messages;
using FairyGUI;
using GoMap;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using WelroTor.Response;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

/// <summary>
/// Kinds of shared data that pages observe. Only the names matter: listeners are registered and messages
/// sent through MessageDispatcher under ToString() (GoHelper.RegisterObserveListener).
/// </summary>
public enum ObserveType
{
    Balance,
    DeductibleRate,
    Exp,
    Level,
    Phone,
    Physical,
    RoleInfo,
    UserInfo,
    VIP
}

/// <summary>
/// The game's shared state (signed-in user, current red packet, map points, settings) and the small UI
/// helpers every page uses: tips, the loading overlay, page removal and the level/exp popups.
/// </summary>
public static class Global
{
    #region Views

    public static UI_AR_HUD m_AR_HUD;
    public static UI_GetPropPage m_GetPropPage;
    public static UI_RedBagInfoList m_RedBagInfoList;

    private static UI_LoadingPage loadingPage;

    #endregion

    #region Session data

    public static LoginByWechatResponseData weChatData;
    public static WeChatUser user = new WeChatUser();
    public static Gender Gender;
    public static bool IsNewUser;
    public static bool Logout;

    public static GetUserInfoResponseData currentUserInfo;
    public static GetAccountInfoResponseData myAccount;
    public static GetPrivilegesResponseData MyVipData;
    public static Texture2D myAvatarTexture;

    /// <summary>The red packet, its owner and the store being opened in the AR view.</summary>
    public static GetKLRedpackListResponseData currentRedpack;
    public static GetUserInfoResponseData currentRedpackUserInfo;
    public static GetNearbyStoresResponseData currentStoreInfo;
    public static GetFeedByFeedIDResponseData CurrFeed;

    /// <summary>The map points, grouped by place (CalculateId), and their objects on the map.</summary>
    public static List<GetKlRedpackPackListResponseData> packList = new List<GetKlRedpackPackListResponseData>();
    public static List<PlaceTipData> pois = new List<PlaceTipData>();
    public static Transform selectedPoi;
    public static int SelectedKoalaIndex = -1;

    public static string DefaultRedpackKeyword;
    public static List<GetRedpackKeywordTemplatesResponseData> DefaultRedpackKeywords;

    /// <summary>Withdrawal fee in percent; below 0 until it has been fetched.</summary>
    public static double DeductibleRate = -1;
    public static int HistoryRedpackTotal;
    public static int fakeRedpackRandomSeconds;
    public static bool SendRedBagOrMsg;

    /// <summary>Missed red-packet money in cents, added up by the map page's poll.</summary>
    public static int missingMoney;

    /// <summary>Reverse-geocoded address of the player (GoHelper.RefreshBaiduPlaceInfo).</summary>
    public static string CurrentAddress;
    public static string currentScreenshotPath;

    /// <summary>Balance in cents that can be withdrawn.</summary>
    public static int AvailableTakeMoney
    {
        get { return myAccount == null ? 0 : (int)myAccount.balance; }
    }

    #endregion

    #region Scene objects and settings

    public static LocationManager LocationManager;
    public static Camera KoalaCamera;
    public static ModelTouch currentKoala;
    public static Animator currentRole;
    public static AppDomain appdomain;

    public static bool IsDebugMode;
    public static bool UseTestServer;
    public static bool IsUseOffice;
    public static Coordinates OfficeLocation;
    public static bool RedBagPositionRandom;
    public static float desiredAccuracy;
    public static float updateDistance;
    public static float StepPerSecForRunning;
    public static float StepPerSecForWalking;

    public static readonly Color32 DefaultCursorColor = new Color32(255, 156, 0, 255);

    #endregion

    #region Pages

    /// <summary>
    /// Shows a short message: the tip bar plays its transition on top of everything and is removed at the end.
    /// </summary>
    public static void ShowTip(string msg)
    {
        Debug.Log("[tip] " + msg);
        var tipPage = UI_TipPage.CreateInstance();
        tipPage.m_TipBar.title = msg;
        GRoot.inst.AddChild(tipPage);
        tipPage.m_ShowTip.Play(() =>
        {
            GRoot.inst.RemoveChild(tipPage);
            tipPage.Dispose();
        });
    }

    /// <summary>
    /// Covers the screen with the loading page until HideLoading; calls do not nest.
    /// </summary>
    public static void ShowLoading()
    {
        if (loadingPage == null)
        {
            loadingPage = UI_LoadingPage.CreateInstance();
            loadingPage.SetSize(GRoot.inst.width, GRoot.inst.height);
            loadingPage.m_LoadingCircle.m_Loading.Play(-1, 0, null);
        }

        GRoot.inst.AddChild(loadingPage);
    }

    public static void HideLoading()
    {
        if (loadingPage == null)
            return;
        loadingPage.Dispose();
        loadingPage = null;
    }

    /// <summary>
    /// Takes a page off the screen for good: its navigation entry goes, and it is removed and disposed.
    /// </summary>
    public static void RemovePage(GObject page)
    {
        if (page == null)
            return;
        Navigation.Remove(page);
        page.Dispose();
    }

    /// <summary>
    /// Adds a page to GRoot without a navigation entry, so the back key never removes it.
    /// </summary>
    public static void AddChildNoNavigation(GComponent page, bool fullScreen)
    {
        GRoot.inst.AddChild(page);
        if (fullScreen)
            page.SetSize(GRoot.inst.width, GRoot.inst.height);
    }

    /// <summary>Shows the map HUD again after a full-screen page.</summary>
    public static void ShowGUI()
    {
        if (MapPage.GameHud != null)
            MapPage.GameHud.visible = true;
    }

    /// <summary>Hides the map HUD under a full-screen page or for a screenshot.</summary>
    public static void HideGUI()
    {
        if (MapPage.GameHud != null)
            MapPage.GameHud.visible = false;
    }

    /// <summary>Prepares the item page shown after an item pack is opened; its close button shows once it is filled.</summary>
    public static void GetPropPage()
    {
        if (m_GetPropPage == null)
            m_GetPropPage = UI_GetPropPage.CreateInstance();
        m_GetPropPage.m_ButtonPropPageClose.visible = false;
    }

    public static void RemovePropPage()
    {
        RemovePage(m_GetPropPage);
        m_GetPropPage = null;
    }

    /// <summary>The level-up popup with the privileges of the new level, which also become the current ones.</summary>
    public static void ShowLevelUp(GetPrivilegesResponseData privileges)
    {
        MyVipData = privileges;
        MessageDispatcher.SendMessage(ObserveType.VIP.ToString());

        var page = UI_TipLvUp.CreateInstance();
        Navigation.Push(page, page.m_CloseButton);
        page.m_Level.text = string.Format("Lv.{0}", currentUserInfo != null ? currentUserInfo.levelId : 0);
        page.m_Distance.text = string.Format("探索距离 {0} 米", privileges.redpack_distance);
        page.m_CloseButton.onClick.Add(() => { RemovePage(page); });
        page.m_LvUpAnime.Play();
    }

    /// <summary>The experience popup (state 0 of the tip whose state 1 is the daily sign-in).</summary>
    public static void ShowExpUp(int expDelta)
    {
        var page = UI_TipExp.CreateInstance();
        page.m_ZhuangTai.selectedIndex = 0;
        Navigation.Push(page, page.m_CloseButton);
        page.m_Exp.text = expDelta.ToString();
        page.m_CloseButton.onClick.Add(() => { RemovePage(page); });
        page.m_ExpAnime.Play();
    }

    #endregion

    #region Data updates (each one announces its ObserveType)

    public static void UpdateBalance(int newBalance)
    {
        myAccount.balance = newBalance;
        MessageDispatcher.SendMessage(ObserveType.Balance.ToString());
    }

    public static void UpdatePhone(string phone)
    {
        currentUserInfo.phone = phone;
        MessageDispatcher.SendMessage(ObserveType.Phone.ToString());
    }

    public static void UpdateBrief(string profile)
    {
        currentUserInfo.profile = profile;
        MessageDispatcher.SendMessage(ObserveType.UserInfo.ToString());
    }

    public static void UpdateNickname(string nickname)
    {
        currentUserInfo.nickname = nickname;
        MessageDispatcher.SendMessage(ObserveType.UserInfo.ToString());
    }

    /// <summary>
    /// Stores the role's level, experience and stamina. The AR view passes false for both, so the HUDs keep
    /// their values while its own popups are open; the next poll announces them.
    /// </summary>
    public static void UpdateRoleLevelInfo(GetUserLevelInfoResponseData info, bool notifyLevel = true,
        bool notifyPhysical = true)
    {
        if (info == null || currentUserInfo == null)
            return;
        currentUserInfo.levelId = info.level;
        currentUserInfo.exp = info.exp;
        currentUserInfo.physical = info.physical;
        currentUserInfo.next_level_need = info.next_level_need;

        if (notifyLevel)
        {
            MessageDispatcher.SendMessage(ObserveType.Level.ToString());
            MessageDispatcher.SendMessage(ObserveType.Exp.ToString());
        }

        if (notifyPhysical)
            MessageDispatcher.SendMessage(ObserveType.Physical.ToString());
    }

    #endregion

    /// <summary>
    /// Place key of a map point, as MapInfoPointRedpackPack.Id: coordinates cut to five decimals.
    /// </summary>
    public static long CalculateId(double latitude, double longitude)
    {
        long lat = (long)(latitude * 100000);
        long lon = (long)(longitude * 100000);
        return lat * 100000000 + lon;
    }

    /// <summary>Forgets the point picked on the map.</summary>
    public static void ClearSelectedPoiInfo()
    {
        selectedPoi = null;
        SelectedKoalaIndex = -1;
    }

    /// <summary>
    /// Forgets the signed-in session when the map goes away or the player signs out: user data, map points,
    /// the current red packet and the page stack. Settings chosen on the start page stay.
    /// </summary>
    public static void QuitClear()
    {
        Logout = true;
        weChatData = null;
        user = new WeChatUser();
        IsNewUser = false;
        currentUserInfo = null;
        myAccount = null;
        MyVipData = null;
        myAvatarTexture = null;
        currentRedpack = null;
        currentRedpackUserInfo = null;
        currentStoreInfo = null;
        CurrFeed = null;
        packList.Clear();
        pois.Clear();
        ClearSelectedPoiInfo();
        DeductibleRate = -1;
        HistoryRedpackTotal = 0;
        missingMoney = 0;
        CurrentAddress = null;
        LocationManager = null;
        m_AR_HUD = null;
        m_GetPropPage = null;
        m_RedBagInfoList = null;
        HideLoading();
        Navigation.Clear();
    }
}
