/*
 * Builds map-anchored towers of stacked floors from server pack lists. Each point is an instance
 * of prefab placed at its latitude and longitude, registered in Global.pois, and given up to six
 * floor prefabs chosen by point type. MakeInfoPoi builds a new tower. MakeInfoMsgPoi can reuse a
 * registered tower by Id and add floors from index start upward. MakePositionBuild, once start
 * reaches 6, drops an extra floor on top and shifts the lower floors down. Start must run first:
 * it sets the static Inst, which MakePositionBuild relies on, and ties location-manager events to
 * GoHelper.RefreshBaiduPlaceInfo.
 */
using System;
using System.Linq;
using UnityEngine;

using System.Collections.Generic;

using DG.Tweening;

using GoMap;

using ImageSystem;

using FairyGUI;

using KoalaGoApp;

using WelroTor.Request;
using WelroTor.Response;
using KoalaGo;
using KoalaGoApp.KoalaGoAppGUI;
using EasyAR;
using UnityEngine.SceneManagement;
using DARFWKK;
using GmapProJect;



/// <summary>
/// The scene component that owns every tower; each tower is parented under this transform, so
/// destroying it removes them all.
/// </summary>
public class GOKoalaGo : MonoBehaviour
{


    /// <summary>
    /// Source of the location manager whose origin-set and location-changed events are hooked in
    /// Start.
    /// </summary>
    public GOMap goMap;

    public GameObject prefab;
    public Canvas uiCanvas;

    public Material redMat;
    public Material blackMat;

    /// <summary>
    /// Assigned in Start, so it is null until this component has started.
    /// </summary>
    public static GOKoalaGo Inst;

    public GameObject RedpackPrefab;
    public GameObject StorePrefab;
    public GameObject MsgPrefab;

    /// <summary>
    /// Template material; each floor gets its own copy, so avatar textures loaded into one floor do
    /// not leak into the others.
    /// </summary>
    public Material SourceMat;

    int _getListCount;

    /// <summary>
    /// Vertical spacing per floor: floor k rests at local y 4 + 10k, so floor 0 is at 4 and floor 5
    /// is at 54.
    /// </summary>
    float buildingHeight = 10;
    /// <summary>
    /// Creates a new tower for data, whose runtime type must be GetKlRedpackPackListResponseData
    /// once a UIPanel is found, or the cast below throws. A non-null coordinates overrides the
    /// point's own latitude and longitude. roleForward overrides the map position entirely.
    /// </summary>
    void MakeInfoPoi(int i, bool roleForward, MapInfoPointResponseDataBase data
            ,Coordinates coordinates=null)
    {


        // A prefab without PlaceTipData makes the method return here, without registering or
        // positioning the instance.
        GameObject poiInfoPoi = Instantiate(prefab);

        PlaceTipData dataComp = poiInfoPoi.GetComponent<PlaceTipData>();
        if (dataComp == null)
            return;
        // Registration comes before any positioning, so later calls can look this tower up by
        // InfoData.Id, as MakeInfoMsgPoi and MakePositionBuild do.
        Global.pois.Add(dataComp);


        if (dataComp != null)
        {
            dataComp.InfoData = MapInfoPointBase.Create(poiInfoPoi.transform, data); //create MapInfoPointBase.cs
            dataComp.InfoData.Index = i;
        }

        // Reachable decides below whether floors fall in with an animation or appear at once.
        bool isOpen = dataComp.InfoData.Reachable;

        //判断外面是否传坐标进来了
        if (coordinates == null)
        {
            if (dataComp.InfoData == null)
                return;
            coordinates = new Coordinates(dataComp.InfoData.Latitude, dataComp.InfoData.Longitude, 0);//根据latitude和 longitude创建经纬度坐标点
        }


        if (poiInfoPoi == null)
            return;

        // localPosition is set while the object has no parent, so the converted map vector is
        // effectively its world position. Assigning transform.parent afterwards keeps that world
        // position.
        poiInfoPoi.transform.localPosition = coordinates.convertCoordinateToVector(0f);//将根据经纬度转换为Position
        poiInfoPoi.transform.parent = this.transform;



        if (roleForward == true)
        {
            // Runs after parenting, so the world position set here wins: the tower sits 10 units
            // in front of the avatar, whatever its coordinates.
            poiInfoPoi.transform.position = GenderShow.Inst.transform.position + GenderShow.Inst.transform.forward * 10;
        }

        UIPanel panel = poiInfoPoi.GetComponentInChildren<UIPanel>();

        if (panel != null)
        {
            #region 脚底建筑上Comp的数据赋值
            // Assumes the panel's UI is a UI_MapTipButton; the cast throws otherwise.
            UI_MapTipButton tipButton = (UI_MapTipButton)panel.ui;
            dataComp.mapTipButton = tipButton;
            dataComp.tipUIPanel = panel;
            tipButton.m_TipNum.m_title.text = dataComp.InfoData.GainedNum.ToString();
            tipButton.m_SumNum.text = dataComp.InfoData.GainedNum.ToString();
            tipButton.m_TipNum.m_button.selectedIndex = GoHelper.MapTipSelectIndex(coordinates.latitude, coordinates.longitude, dataComp.InfoData.GainedNum);//根据Latitude和Longitude设置塔样式
            #endregion

            GameObject floorPrefab;
            var serverdatapoilist = ((GetKlRedpackPackListResponseData)data).packList;

            var rendList = new List<GetKLRedpackListResponseData>();
            // Any store entry is placed first in rendList, so it always becomes floor 0, the
            // bottom floor.
            var storeIndex = serverdatapoilist.FindIndex(o => o.pointType == MapInfoPointType.Store);//在列表里面找到店铺的下标
            if (storeIndex > -1)
            {
                rendList.Add(serverdatapoilist[storeIndex]);//如果有就把店铺的图层添加到之前的数组里
            }

            // One slot is held back when a store was found. Example: a list of 4 with a store
            // gives min(4, 5) = 4. A list of 9 with no store gives 6.
            var floorCount = Math.Min(serverdatapoilist.Count,6-rendList.Count);//循环出一开始渲染在建筑上的迭代
            // Takes the first floorCount entries in reverse order, skipping the store if it is
            // already in rendList. Example: [R1, R2, S, M] becomes [S, M, R2, R1]. With the store
            // outside the first floorCount entries, it still appears, giving up to six floors.
            foreach (var o in Enumerable.Reverse(serverdatapoilist.Take(floorCount)))//倒序的意思是把红包在前面，店铺在后面
            {
                if (!rendList.Contains(o))//如果渲染的列表是存在的就不重新添加
                {
                    rendList.Add(o);
                }
            }
            // The RoleTouchFloor on the tower root receives the list of tap handlers built for
            // every floor.
            var touchFloor = poiInfoPoi.GetComponent<RoleTouchFloor>();
            var tapHandlers = new List<BuildingTapHandler>();
            for (var k = 0; k < rendList.Count; k++)
            {
                var datai = rendList[k];
                switch (datai.pointType)
                {
                    case MapInfoPointType.Redpack:
                        floorPrefab = RedpackPrefab;
                        break;
                    case MapInfoPointType.Store:
                        floorPrefab = StorePrefab;
                        break;
                    case MapInfoPointType.Msg:
                        floorPrefab = MsgPrefab;
                        break;
                    case MapInfoPointType.Coupon:
                        floorPrefab = RedpackPrefab;
                        break;
                    default:
                        // An unknown point type throws after the tower is already registered and
                        // partly built.
                        throw new ArgumentOutOfRangeException();
                }

                GameObject vmGameObject = Instantiate(floorPrefab);

                vmGameObject.transform.parent = poiInfoPoi.transform;
                vmGameObject.transform.localEulerAngles += new Vector3(0, 0, 0);
                // An open tower drops each floor from local y 200. Floor k starts k * 0.3 s later,
                // so the floors land in order from the bottom.
                if (isOpen)//如果这个地方有人到了就会执行动画
                {
                    vmGameObject.transform.localPosition = new Vector3(0, 200, 0);
                    //红包在动画
                    var modelToStart = vmGameObject.transform.DOLocalMoveY(4 + buildingHeight * (k), 1.2f);
                    modelToStart.SetDelay(k * 0.3f);
                    modelToStart.SetEase(Ease.OutBounce);
                    modelToStart.SetAutoKill(true);

                    // Only the topmost floor's tween gets the completion callback, which fires
                    // once the whole stack has landed.
                    if (k == rendList.Count - 1)
                        //最后一个方块
                        modelToStart.OnComplete(() =>
                        {
                            #region UI上面的显示
                            tipButton.m_LouCengXinXi.visible = true;
                            // Shows the full server list count, which can exceed the number of
                            // floors actually rendered.
                            tipButton.m_DescFloor.text = $"{serverdatapoilist.Count}层楼";
                            // Adds to the panel's current height, 5 + 10 * (floorCount - 1).
                            // Example: floorCount 4 raises it by 35. Calling this twice on the
                            // same tower would stack the offsets.
                            panel.transform.parent.localPosition += new Vector3(0, 5 + buildingHeight * (floorCount - 1), 0);
                            #endregion 

                            if (dataComp != null)
                            {
                                dataComp.StartCoroutine(dataComp.DisplayContent(serverdatapoilist));
                            }
                        });
                }
                else
                {
                    // A closed tower gets its floors at final height with no callback, so the
                    // floor label and DisplayContent are not triggered on this path.
                    vmGameObject.transform.localPosition = new Vector3(0, 4 + buildingHeight * (k), 0);
                }


                TestForAvatarUrl TestNeed = vmGameObject.AddComponent<TestForAvatarUrl>();
                TestNeed.url = datai.avatar;
                var tapHandler = vmGameObject.AddComponent<BuildingTapHandler>();//点击物体方法
                tapHandler.action = dataComp.InfoData.TouchMethod;


                // LINQ First throws if the floor prefab has no MeshRenderer with an empty material
                // array; that renderer is where the avatar image is loaded.
                MeshRenderer mr = vmGameObject.GetComponentsInChildren<MeshRenderer>()
                    .First((o) => o.materials.Length == 0);
                Material mat = new Material(this.SourceMat);
                ImageDownHelper.LoadAvatar(mr, mat, datai.avatar);
                tapHandlers.Add(vmGameObject.GetComponent<BuildingTapHandler>());

            }

            // Replaces the floor's handler list, so MakeInfoMsgPoi can later append to it.
            touchFloor.pBuildingTap = tapHandlers;


        }
    }

    /// <summary>
    /// Creates or extends a tower. With start 0 it always makes a new tower, as MakeInfoPoi does.
    /// With a non-zero start it reuses a registered tower with the same Id and builds only floors
    /// from index start. bReachable can force the drop animation on but cannot turn it off.
    /// </summary>
    public void MakeInfoMsgPoi(int i, bool roleForward, MapInfoPointResponseDataBase data,long Id
       , Coordinates coordinates = null,bool bReachable = false, int start = 0)
    {

        GameObject poiInfoPoi = null;
        PlaceTipData dataComp = null;
       

        // Without coordinates from the caller they are taken from the point, on every path, for the
        // tip style below.
        if (start != 0 )
        {
            // Matches on InfoData.Id among all registered towers; the first match is reused.
            var info = Global.pois.FirstOrDefault(o => o.InfoData.Id == Id);
            if ( info != null)
            {
                // A reused tower keeps its position; roleForward and the caller's coordinates only
                // affect the tip style for it.
                poiInfoPoi = info.InfoData.parent.gameObject;
                dataComp = poiInfoPoi.GetComponent<PlaceTipData>();
                if (coordinates == null)
                    coordinates = new Coordinates(dataComp.InfoData.Latitude, dataComp.InfoData.Longitude, 0);
            }
            else
            {
                // No registered tower with this Id falls back to the same creation steps as the
                // start 0 branch.
                poiInfoPoi = Instantiate(prefab);
                dataComp = poiInfoPoi.GetComponent<PlaceTipData>();
                if (dataComp == null)
                    return;
                Global.pois.Add(dataComp);


                if (dataComp != null)
                {
                    dataComp.InfoData = MapInfoPointBase.Create(poiInfoPoi.transform, data); //create MapInfoPointBase.cs
                    dataComp.InfoData.Index = i;
                }



                //判断外面是否传坐标进来了
                if (coordinates == null)
                {
                    coordinates = new Coordinates(dataComp.InfoData.Latitude, dataComp.InfoData.Longitude, 0);//根据latitude和 longitude创建经纬度坐标点
                }
                poiInfoPoi.transform.localPosition = coordinates.convertCoordinateToVector(0f);//将根据经纬度转换为Position
                poiInfoPoi.transform.parent = this.transform;



                if (roleForward == true)
                {
                    poiInfoPoi.transform.position = GenderShow.Inst.transform.position + GenderShow.Inst.transform.forward * 10;
                }
            }
        }
        else
        {
            poiInfoPoi = Instantiate(prefab);
            dataComp = poiInfoPoi.GetComponent<PlaceTipData>();
            if (dataComp == null)
                return;
            Global.pois.Add(dataComp);


            if (dataComp != null)
            {
                dataComp.InfoData = MapInfoPointBase.Create(poiInfoPoi.transform, data); //create MapInfoPointBase.cs
                dataComp.InfoData.Index = i;
            }

          

            //判断外面是否传坐标进来了
            if (coordinates == null)
            {
                coordinates = new Coordinates(dataComp.InfoData.Latitude, dataComp.InfoData.Longitude, 0);//根据latitude和 longitude创建经纬度坐标点
            }
            poiInfoPoi.transform.localPosition = coordinates.convertCoordinateToVector(0f);//将根据经纬度转换为Position
            poiInfoPoi.transform.parent = this.transform;



            if (roleForward == true)
            {
                poiInfoPoi.transform.position = GenderShow.Inst.transform.position + GenderShow.Inst.transform.forward * 10;
            }
        }
       

        if (poiInfoPoi == null)
            return;

        if (dataComp == null)
            return;

        bool isOpen = dataComp.InfoData.Reachable;
        // Only a true value changes isOpen, so an open tower stays open.
        if( bReachable)
        {
            isOpen = bReachable;
        }

        UIPanel panel = poiInfoPoi.GetComponentInChildren<UIPanel>();

        if (panel != null)
        {
            #region 脚底建筑上Comp的数据赋值
            UI_MapTipButton tipButton = (UI_MapTipButton)panel.ui;
            dataComp.mapTipButton = tipButton;
            dataComp.tipUIPanel = panel;
            tipButton.m_TipNum.m_title.text = dataComp.InfoData.GainedNum.ToString();
            tipButton.m_SumNum.text = dataComp.InfoData.GainedNum.ToString();
            tipButton.m_TipNum.m_button.selectedIndex = GoHelper.MapTipSelectIndex(coordinates.latitude, coordinates.longitude, dataComp.InfoData.GainedNum);//根据Latitude和Longitude设置塔样式
            #endregion

            GameObject floorPrefab;
            // rendList is rebuilt from the new data with the same store-first, reversed order as
            // MakeInfoPoi. The start index is applied against that new order.
            var serverdatapoilist = ((GetKlRedpackPackListResponseData)data).packList;
           
            var rendList = new List<GetKLRedpackListResponseData>();
            var storeIndex = serverdatapoilist.FindIndex(o => o.pointType == MapInfoPointType.Store);//在列表里面找到店铺的下标
            if (storeIndex > -1)
            {
                rendList.Add(serverdatapoilist[storeIndex]);//如果有就把店铺的图层添加到之前的数组里
            }

            var floorCount = Math.Min(serverdatapoilist.Count,6-rendList.Count);//循环出一开始渲染在建筑上的迭代
            foreach (var o in Enumerable.Reverse(serverdatapoilist.Take(floorCount)))//倒序的意思是把红包在前面，店铺在后面
            {
                if (!rendList.Contains(o))//如果渲染的列表是存在的就不重新添加
                {
                    rendList.Add(o);
                }
            }

            var touchFloor = poiInfoPoi.GetComponent<RoleTouchFloor>();
            // Floors below start are assumed already present. A start at or beyond rendList.Count
            // adds nothing, and no callback re-enables touch.
            for (var k = start; k < rendList.Count; k++)
            {

                var datai = rendList[k];
                switch (datai.pointType)
                {
                    case MapInfoPointType.Redpack:
                        floorPrefab = RedpackPrefab;
                        break;
                    case MapInfoPointType.Store:
                        floorPrefab = StorePrefab;
                        break;
                    case MapInfoPointType.Msg:
                        floorPrefab = MsgPrefab;
                        break;
                    case MapInfoPointType.Coupon:
                        floorPrefab = RedpackPrefab;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                GameObject vmGameObject = Instantiate(floorPrefab);

                vmGameObject.transform.parent = poiInfoPoi.transform;
                vmGameObject.transform.localEulerAngles += new Vector3(0, 0, 0);

                if (isOpen)//如果这个地方有人到了就会执行动画
                {
                    vmGameObject.transform.localPosition = new Vector3(0, 200, 0);
                    //红包在动画
                    var modelToStart = vmGameObject.transform.DOLocalMoveY(4 + buildingHeight * (k), 0.6f);
                    modelToStart.SetDelay(k * 0.2f);
                    modelToStart.SetEase(Ease.OutBounce);
                    modelToStart.SetAutoKill(true);

                    if (k == rendList.Count - 1)
                        //最后一个方块
                        modelToStart.OnComplete(() =>
                        {
                            #region UI上面的显示

                            tipButton.m_LouCengXinXi.visible = true;
                            tipButton.m_DescFloor.text = $"{serverdatapoilist.Count}层楼";
                            // Unlike MakeInfoPoi, the offset is set absolutely, so repeated calls
                            // on the same tower land at the same height.
                            panel.transform.parent.localPosition = new Vector3(0, 5 + buildingHeight * (floorCount - 1), 0);

                            #endregion 

                            if (dataComp != null)
                            {
                                dataComp.StartCoroutine(dataComp.DisplayContent(serverdatapoilist));
                            }

                            // Touch on the drag controller is switched back on only after the last
                            // new floor lands.
                            if(DragEventControll.Inst != null)
                            {
                                DragEventControll.Inst.m_Touch.enabled = true;
                            }

                        });
                }
                else
                {
                    vmGameObject.transform.localPosition = new Vector3(0, 4 + buildingHeight * (k), 0);
                }


                TestForAvatarUrl TestNeed = vmGameObject.AddComponent<TestForAvatarUrl>();
                TestNeed.url = datai.avatar;
                var tapHandler = vmGameObject.AddComponent<BuildingTapHandler>();//点击物体方法
                tapHandler.action = dataComp.InfoData.TouchMethod;

                MeshRenderer mr = vmGameObject.GetComponentsInChildren<MeshRenderer>()
                    .First((o) => o.materials.Length == 0);
                Material mat = new Material(this.SourceMat);
                ImageDownHelper.LoadAvatar(mr, mat, datai.avatar);
                // Appends to the list set by MakeInfoPoi or an earlier call; a tower whose
                // pBuildingTap was never assigned would fail here.
                touchFloor.pBuildingTap.Add(tapHandler);
            }

        }
    }


    /// <summary>
    /// Adds one floor to an existing tower once start reaches 6. Below 6 it hands everything to
    /// MakeInfoMsgPoi through Inst, as a reachable, avatar-forward call. sameID selects the entry
    /// in packList that the new floor shows.
    /// </summary>
    public void MakePositionBuild(int i, bool roleForward, MapInfoPointResponseDataBase data, long Id
       , Coordinates coordinates = null, bool bReachable = false, int start = 0, int sameID = 0)
    {
        

        // Six floors fill slots 0 to 5, so from start 6 the new floor goes into the seventh slot
        // instead of extending the normal stack.
        if (start >= 6)
        {
            GameObject poiInfoPoi = null;
            PlaceTipData dataComp = null;

            // This branch never creates a tower: without a registered tower for Id it returns.
            var info = Global.pois.FirstOrDefault(o => o.InfoData.Id == Id);
            if (info != null)
            {
                poiInfoPoi = info.InfoData.parent.gameObject;
                dataComp = poiInfoPoi.GetComponent<PlaceTipData>();
            }
            if (dataComp == null)
                return;

            if (poiInfoPoi != null && start != 0)
            {

                var ServerRedpackPoints = ((GetKlRedpackPackListResponseData)data).packList;

                // Example: a packList of 3 with sameID 3 logs an error and adds nothing.
                if (ServerRedpackPoints.Count <= sameID)
                {
                    Debug.LogError("the list not have the index " + sameID);
                    return;
                }
                GetKLRedpackListResponseData datai = ServerRedpackPoints[sameID];

                GameObject floorPrefab;
                switch (datai.pointType)
                {
                    case MapInfoPointType.Redpack:
                        floorPrefab = RedpackPrefab;
                        break;
                    case MapInfoPointType.Store:
                        floorPrefab = StorePrefab;
                        break;
                    case MapInfoPointType.Msg:
                        floorPrefab = MsgPrefab;
                        break;
                    case MapInfoPointType.Coupon:
                        floorPrefab = RedpackPrefab;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                GameObject vmGameObject = Instantiate(floorPrefab);

                vmGameObject.transform.parent = poiInfoPoi.transform;
                vmGameObject.transform.localEulerAngles += new Vector3(0, 0, 0);

                if (bReachable)//如果这个地方有人到了就会执行动画
                {
                    vmGameObject.transform.localPosition = new Vector3(0, 200, 0);
                    //红包在动画
                    var modelToStart = vmGameObject.transform.DOLocalMoveY(4 + buildingHeight * 6, 0.8f);
                    modelToStart.SetDelay(0.2f);
                    modelToStart.SetEase(Ease.OutBounce);
                    modelToStart.SetAutoKill(true);


                    modelToStart.OnComplete(() =>
                    {
                        // Collected after the landing, so the new floor's handler is among them,
                        // in hierarchy order.
                        BuildingTapHandler[] buildList = poiInfoPoi.GetComponentsInChildren<BuildingTapHandler>();
                        for (int x = 0; x < buildList.Length; x++)
                        {
                            if (x == 0)
                                continue;
                            //红包在动画
                            var model = buildList[x].transform.DOLocalMoveY(4 + buildingHeight * (x - 1), 0.2f);
                            model.SetDelay(x * 0.1f);
                            model.SetEase(Ease.OutBounce);
                            model.SetAutoKill(true);

                            if (x == buildList.Length - 1)
                            {
                                model.OnComplete(() =>
                                {
                                    // Once the last shift finishes, the handler at index 1 is
                                    // destroyed; by then it has moved to slot 0. Touch is
                                    // re-enabled at the same time.
                                    GameObject first = buildList[1].gameObject;
                                    Destroy(first);

                                    if (DragEventControll.Inst != null)
                                    {
                                        DragEventControll.Inst.m_Touch.enabled = true;
                                    }
                                });
                            }

                            // In the editor, touch is re-enabled as soon as the shifts are
                            // scheduled, without waiting for them to finish.
                            if (Application.isEditor && DragEventControll.Inst != null)       
                            {                                                                 
                                DragEventControll.Inst.m_Touch.enabled = true;                
                            }                                                                 
                        }


                    });




                }
                else
                {
                    // A closed tower gets the new floor at 64 at once, with no shifting and no
                    // destroyed floor.
                    vmGameObject.transform.localPosition = new Vector3(0, 4 + buildingHeight * 6, 0);
                }


                TestForAvatarUrl TestNeed = vmGameObject.AddComponent<TestForAvatarUrl>();
                TestNeed.url = datai.avatar;
                var tapHandler = vmGameObject.AddComponent<BuildingTapHandler>();//点击物体方法
                // The new floor is not added to RoleTouchFloor.pBuildingTap, unlike floors built
                // by the other two methods.
                if (dataComp != null)
                {
                    tapHandler.action = dataComp.InfoData.TouchMethod;
                }


                MeshRenderer mr = vmGameObject.GetComponentsInChildren<MeshRenderer>()
                    .First((o) => o.materials.Length == 0);
                Material mat = new Material(this.SourceMat);
                ImageDownHelper.LoadAvatar(mr, mat, datai.avatar);
            }

        }
        else
        {
             // Goes through the static Inst, so Start must have run on some instance.
             Inst.MakeInfoMsgPoi(0, true, data, Id, coordinates, true, start);
        }
    }

    /// <summary>
    /// Thin wrapper with roleForward moved to an optional parameter; it otherwise behaves exactly
    /// like MakeInfoPoi.
    /// </summary>
    public void MakePoiRedpackPack(int i, GetPackListResponseDataBase data, bool roleForward = false,
            Coordinates coordinates = null)
    {
        MakeInfoPoi(i, roleForward, data, coordinates);
    }

    #region  开始地图绑定，和退出地图清理
    /// <summary>
    /// Sets the shared instance and clears Global.Logout before hooking the location events.
    /// </summary>
    public void Start()
    {
        Inst = this;
        Global.Logout = false;
        // Both events use the same handler, so setting an origin or changing location each refresh
        // the place info.
        goMap.locationManager.onOriginSet += CompOnOnOriginSet;//将类method添加到onOriginSet event上面去.
        goMap.locationManager.onLocationChanged += CompOnOnOriginSet;
        // Casts the map's location manager to LocationManager; another type would throw here.
        Global.LocationManager = (LocationManager)goMap.locationManager;//将地图中的坐标转换传给全局
    }
    /// <summary>
    /// Global state such as the registered towers is cleared when this component goes away.
    /// </summary>
    private void OnDestroy()
    {
        Global.QuitClear();
    }
    #endregion

    /// <summary>
    /// The coordinates passed in are not used; the refresh reads its position elsewhere.
    /// </summary>
    private void CompOnOnOriginSet(Coordinates origin)
    {
        GoHelper.RefreshBaiduPlaceInfo();
    }

}

/// <summary>
/// 地点POI数据对象
/// </summary>
public class BaiduPlaceInfo
{
    /// <summary>
    /// 请求状态 0表示请求正常，其他表示不正常
    /// </summary>
    public int status;

    /// <summary>
    /// 附近POI对象
    /// </summary>
    public PlaceInfoResult result;
}

/// <summary>
/// 地点POI数据对象
/// </summary>
[Serializable]
public class PlaceInfoResult
{
    /// <summary>
    /// 地点描述信息
    /// </summary>
    public string formatted_address;

    /// <summary>
    /// 商圈聚合点，英文”,“分割
    /// </summary>
    public string business;

    /// <summary>
    /// 附近POI对象
    /// </summary>
    public List<PoiInfo> pois;

    /// <summary>
    /// 地点语义化结果，指示当前坐标周边的簇关系。如：在divercity附近
    /// </summary>
    public string sematic_description;
}

/// <summary>
/// 周边POI
/// </summary>
[Serializable]
public class PoiInfo
{
    /// <summary>
    /// poi名称
    /// </summary>
    public string name;

    /// <summary>
    /// poi类型
    /// </summary>
    public string poiType;

    /// <summary>
    /// poi标签
    /// </summary>
    public string tag;
}
