/*
 * Builds the main map HUD and wires every control on it. Show creates the HUD page, pushes it onto
 * Navigation, keeps its map panel in MapHud, and then adds click handlers and observers that read
 * and write shared Global and MapPage state. Most buttons that open another page first turn off
 * DragEventControll touch so the map stops reacting under the overlay, and the locate button turns
 * it back on. Observers keep the name, stamina, level, balance and distance labels in step with
 * Global data. The random red-pack button filters Global.packList by type and distance, picks one
 * entry and opens the AR scene for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using WelroTor.Networking.GoRedpackAction;
using WelroTor.Networking.GoUser;
using WelroTor.Networking.GoUserAction;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameHUD_Controller
{
    /// <summary>
    /// Map panel of the HUD built by the latest Show; the handlers below read this static field
    /// when they run, so they use whichever panel Show stored last.
    /// </summary>
    public static UI_MapHUD MapHud;
    /// <summary>
    /// Reset to false on each Show; while it is false the random red-pack button only shows a
    /// loading tip and returns.
    /// </summary>
    public static bool isEndRef;

    public static void Show()
    {
        isEndRef = false;

        UI_GameHUD gameHud = UI_GameHUD.CreateInstance();
        MapPage.GameHud = gameHud;
        Navigation.Push(gameHud);
        gameHud.m_JieMian.selectedIndex = 0;
        MapHud = gameHud.m_MapHud;

        //轻触金币弹出提现界面
        MapHud.m_MoneyButton.onClick.Add(() =>
        {
            // Touch on the map is switched off before the overlay opens so drags on the new page
            // do not reach the map; the locate button is what turns it back on.
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
            CashListPageController.Show();
        });

        //轻触红包弹出埋红包界面
        MapHud.m_ButtonBury.onClick.Add(() =>
        {
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
            BuryRedBagPageController.Show();
        });

        //轻触列表按钮弹出红包列表界面
        MapHud.m_ButtonList.onClick.Add(() =>
        {
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
            Debug.LogError("m_ButtonList");
            NewsListPageController.Show();
        });

        //轻触空间按钮弹出个人空间界面
        MapHud.m_ButtonSpace.onClick.Add(() =>
        {
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
            ProfilePageController.Show();
        });

        //轻触评论按钮弹出评论界面
        MapHud.m_ButtonComments.onClick.Add(() =>
        {
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
            CommentPostController.Show();
        });

        //轻触提示关闭
        MapHud.m_TipCloseMai.onClick.Add(() => { MapHud.m_MaiLeHongBaoFenXiangTiShi.visible = false; });

        //轻触提示关闭
        MapHud.m_TipCloseFu.onClick.Add(() => { MapHud.m_FaXianBaoZangFenXiangTiShi.visible = false; });

        //分享按钮
        MapHud.m_MissButton.onClick.Add(() =>
        {
            // Toggles the discover-treasure hint: when it is hidden, it is shown with fresh text
            // and the buried-red-pack hint is hidden, so at most one of the two is visible; when
            // it is shown, it is hidden.
            if (!MapHud.m_FaXianBaoZangFenXiangTiShi.visible)
            {
                //显示提示框
                MapPage.ShowFaXianBaoZangFenXiangTiShi();
                MapHud.m_desc.text = $"发现附近有巨包，我要喊朋友来一起抢！";
                MapHud.m_MaiLeHongBaoFenXiangTiShi.visible = false;
            }
            else
            {
                //隐藏提示框
                MapHud.m_FaXianBaoZangFenXiangTiShi.visible = false;
            }
        });

        // Does nothing unless TwoXOrbitGesture.Inst exists. Agile mode switches to Drag, and Drag
        // mode calls TimeController.SetTime(1); in any other mode only the map touch is
        // re-enabled.
        MapHud.m_ButtonLocate.onClick.Add(() =>
        {
            if (TwoXOrbitGesture.Inst != null)
            {
                if (TwoXOrbitGesture.Inst.dragMode == TwoXOrbitGesture.DragMode.Agile) //如果是灵敏模式则开启自由旋转
                {
                    TwoXOrbitGesture.Inst.SetDragState(TwoXOrbitGesture.DragMode.Drag);
                }
                else if (TwoXOrbitGesture.Inst.dragMode == TwoXOrbitGesture.DragMode.Drag) //如果是自由旋转则重置摄像机
                {
                    TimeController.Inst.SetTime(1);
                }

                if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = true;
            }
        });

        //分享
        MapHud.m_sharebt.onClick.Add(() =>
        {
            // This share uses GoHelper.MyBaiduLocation with share type 1, while the m_sharebtmai
            // share below uses Global.LocationManager.currentLocation with type 3.
            MapHud.m_FaXianBaoZangFenXiangTiShi.visible = false;

            var locationData = GoHelper.MyBaiduLocation;
            string url = GoHelper.GetShareUrl(locationData.wgLat, locationData.wgLon, 1,
                MapPage.MapHud.m_Location.text);

            Debug.Log(string.Format("请求地址：{0}", url));
            MapPage.ShowWeChatShareMenu(
                $"{Global.currentUserInfo.nickname}:我有一个惊天大秘密，不想知道，不要点开", "可能关乎你的钱包，关乎你的爱情，关乎你的幸福", url);
        });

        // Unlike the RoleInfo listener further down, these label updates use the
        // RegisterObserveListenerAndRun variant.
        GoHelper.RegisterObserveListenerAndRun(ObserveType.UserInfo, () =>
        {
            MapHud.m_NameLabel.text = Global.currentUserInfo.nickname;
        });

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Physical, () =>
        {
            MapHud.m_TiLi.text = $"体力：{Global.currentUserInfo.physical}";
        });

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Level, () =>
        {
            MapHud.m_DengJi.text = $"Lv.{Global.currentUserInfo.levelId}";
        });


        ImageDownHelper.LoadMyAvatar(MapHud.m_MyAvatar.m_AvatarButton.GetChild("icon").asLoader);

        // Money is held in hundredths and shown with two decimals, e.g. 1234 becomes "12.34元"; the
        // balance label below uses the same scale.
        MapHud.m_MissingMoney.text = string.Format("{0:F2}元", Global.missingMoney / 100f);
        MapHud.m_MyAvatar.m_AvatarButton.onClick.Add(() => { ProfilePageController.Show(); });
        MapHud.m_EmptyAvatarButton.onClick.Add(() =>
        {
            ProfilePageController.Show();
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;
        });

        GoHelper.RegisterObserveListenerAndRun(ObserveType.Balance, () =>
        {
            MapHud.m_MyMoney.text = string.Format("{0:F2}元", Global.myAccount.balance / 100d);
        });


        if (Global.IsNewUser) //显示体验红包
        {
            NewUserRedBagController.Show();
        }

        // Setting numItems to 0 leaves the avatar list empty.
        MapHud.m_AvatarList.numItems = 0;


        Debug.Log("用户数据:");
        Debug.Log(Newtonsoft.Json.JsonConvert.SerializeObject(Global.currentUserInfo));


        // Plays the bury animation only when MapPage.isBuryOp is set. The flag is then always
        // cleared, so a later RoleInfo change does not replay it.
        GoHelper.RegisterObserveListener(ObserveType.RoleInfo, () =>
        {
            if (MapPage.isBuryOp)
            {
                Debug.Log("@@@@@@@@@@@@@@ 埋红包动作 @@@@@@@@@@@@@@");
                Global.currentRole.Play("bury");
            }

            MapPage.isBuryOp = false;
        });

        //分享
        MapHud.m_sharebtmai.onClick.Add(() =>
        {
            MapHud.m_MaiLeHongBaoFenXiangTiShi.visible = false;
            var location = Global.LocationManager.currentLocation;
            MapPage.ShowWeChatShareMenu($"{Global.currentUserInfo.nickname}:我有一个惊天大秘密，不想知道，不要点开",
                "可能关乎你的钱包，关乎你的爱情，关乎你的幸福",
                GoHelper.GetShareUrl(location.latitude, location.longitude, 3, MapPage.MapHud.m_Location.text));
        });

        //设置距离
        GoHelper.RegisterObserveListenerAndRun(ObserveType.VIP, () => //个人资料有修改的时候重新绘制界面
        {
            MapHud.m_DistanceLabel.text = string.Format("探索距离 {0} 米", Global.MyVipData.redpack_distance);
        });

        // A user whose tags are null is sent straight to the tag picker.
        if (Global.currentUserInfo.tags == null)
        {
            MyTagsPageController.Show(null, false);
        }

        //位置
        MapHud.m_Location.text = Global.CurrentAddress;


        //创建随机红包
        MapHud.m_ButtonRedBag.onClick.Add(() =>
        {
            // data and parents are parallel lists: entry i of data is a red pack and parents[i] is
            // the pack that holds it, so one index reads both.
            var data = new List<GetKLRedpackListResponseData>();
            var parents = new List<GetKlRedpackPackListResponseData>();
            foreach (var packInfo in Global.packList)
            {
                foreach (var redpackData in packInfo.packList)
                {
                    // Only pointType 0 and Store entries are kept. An entry must also be strictly
                    // closer than redpack_distance, e.g. a distance of 500 with a limit of 500 is
                    // left out.
                    if (redpackData.pointType == 0 || redpackData.pointType == MapInfoPointType.Store)
                    {
                        if (GoHelper.DistanceFromMe(redpackData.longitude, redpackData.latitude) < Global.MyVipData.redpack_distance)
                        {
                            data.Add(redpackData);

                            parents.Add(packInfo);
                        }
                    }
                }
            }

            // Cleared before the early returns, so a tap that finds nothing still leaves the index
            // at -1.
            Global.SelectedKoalaIndex = -1;

            if (!isEndRef)
            {
                var msgs = new[] {"(ʘ̆ʚʘ̆)", "(..•˘_˘•..)", "_(:з」∠)_"};
                Global.ShowTip("信息加载中..." + msgs[Random.Range(0, msgs.Length)]);
                return;
            }
            if (data.Count == 0)
            {
                var msgs = new[] {"(ʘ̆ʚʘ̆)", "(..•˘_˘•..)", "_(:з」∠)_"};
                Global.ShowTip("附近没有红包哟" + msgs[Random.Range(0, msgs.Length)]);
                return;
            }
            if (DragEventControll.Inst != null) DragEventControll.Inst.m_Touch.enabled = false;

            // Random.Range with ints excludes the upper bound: with 3 candidates it yields 0, 1 or
            // 2.
            int selectedIndex = Random.Range(0, data.Count);
            var picked = data[selectedIndex];
            Global.SelectedKoalaIndex = Random.Range(0, data.Count);
            // The POI whose InfoData.Id matches the chosen entry's parent pack becomes
            // selectedPoi. If none matches, selectedPoi keeps its previous value.
            var result = Global.pois.FirstOrDefault(o => o.InfoData.Id == parents[selectedIndex].Id);
            if (result != null)
            {
                Global.selectedPoi = result.InfoData.parent;
            }

            // A pointType 0 entry fetches its owner's profile by user_id, and the AR scene opens
            // only inside the response callback, after currentRedpackUserInfo is set.
            if (picked.pointType == 0)
            {
                Global.currentRedpack = picked;
                Global.currentStoreInfo = null;

                GetUserInfo http = new GetUserInfo();
                GetUserInfoRequest request = new GetUserInfoRequest();
                request.uid = Global.currentRedpack.user_id;
                http.Send(request, response =>
                {
                    Global.currentRedpackUserInfo = response.data;

                    MapPage.ShowARScene();
                }, null, null, true);
            }
            else if (picked.pointType == MapInfoPointType.Store)
            {
                // The cast throws InvalidCastException if a Store entry is not a
                // GetNearbyStoresResponseData. The store path clears the red pack and its owner
                // and opens the AR scene at once, with no request.
                GetNearbyStoresResponseData store = (GetNearbyStoresResponseData) picked;

                Global.currentRedpack = null;
                Global.currentRedpackUserInfo = null;
                Global.currentStoreInfo = store;
                
                MapPage.ShowARScene();
            }
            else
            {
                throw new NotSupportedException("不支持的类型");
            }
        });
    }
}
