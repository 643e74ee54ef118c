/*
 * Fetches four kinds of map points near the player's location, merges them into grouped places in
 * Global.packList, and turns those groups into map markers. RefreshPoints chains the four requests
 * so each starts only inside the previous one's callback, then calls DrawPack. Every response
 * group goes through AddPackData, which converts coordinates, sorts entries newest first, and
 * either creates a group or merges into the one with the same Id. It sets pIsDataChange when a new
 * entry arrives. DrawPack drops markers whose group is gone, stacks message buildings on markers
 * whose group changed, creates markers for new groups, and clears each flag it reads.
 */
using System.Collections.Generic;
using WelroTor.Networking.GoLocationMsg;
using WelroTor.Networking.GoRedpack;
using WelroTor.Networking.GoRedpack.ItemRedpack;
using WelroTor.Networking.GoStore;
using WelroTor.Request;
using WelroTor.Response;
using WelroTor.Response.ItemRedpack;
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public class DataRefresh
{
    /// <summary>
    /// 刷新所有店铺类型，红包，等点位列表
    /// </summary>
    public static void RefreshPoints()
    {
        // Created on first use so that AddPackData has a list to look up groups in on the first
        // refresh.
        if (Global.packList == null)
            Global.packList = new List<GetKlRedpackPackListResponseData>();
        
        // The unbraced if covers the whole chain, so while Global.Logout is set no request is sent
        // and DrawPack does not run. The order is store, location messages, redpacks, items, then
        // drawing.
        if(!Global.Logout)
        RefreshStorePack(() =>
        {
            RefreshLocationMsgPack(() =>
            {
                RefreshRedpackPack(() =>
                {
                    RefreshItemPack(()=>DrawPack());
                });
            });
        });
    }

    /// <summary>
    /// 按时间逆序排序压入列表
    /// </summary>
    /// <param name="dataList"></param>
    /// <param name="data"></param>
    private static void AddDataBySorting(List<GetKLRedpackListResponseData> dataList, GetKLRedpackListResponseData data)
    {
        // Finds the first entry strictly older than data, so inserting there keeps the list newest
        // first and puts data after entries of equal time. With times [9,5,2], adding 5 gives
        // index 2 and [9,5,5,2]; adding 1 gives -1, and it is appended.
        int index = dataList.FindIndex(o => o.create_time < data.create_time);

        // When Global.SendRedBagOrMsg is set, an id already in the list is dropped rather than
        // added twice. Otherwise duplicates are allowed here.
        if (Global.SendRedBagOrMsg)
        {
            var listIndex = dataList.FindIndex(o => o.redpack_id == data.redpack_id);
            if (listIndex >= 0)
                return;
        }

        // -1 also covers an empty list, where data simply becomes the first entry.
        if (index == -1)
            dataList.Add(data);
        else
            dataList.Insert(index, data);
    }

    /// <summary>
    /// 往Global.packList添加数据，按照排序规则排序
    /// </summary>
    /// <param name="responsePack"></param>
    private static void AddPackData(GetPackListResponseDataBase responsePack)
    {
        List<GetKLRedpackListResponseData> dataList = new List<GetKLRedpackListResponseData>();

        // Dispatch compares the exact runtime type, so a subclass of any of these four types falls
        // through to the exception.
        Type t = responsePack.GetType();

        if (t == typeof(GetKlRedpackPackListResponseData))
        {
            var klPack = responsePack as GetKlRedpackPackListResponseData;
            // A null packList is replaced on the response itself. That leaves dataList empty and,
            // for an unknown place, adds an empty group that DrawPack skips.
            if (klPack.packList == null)
                klPack.packList = new List<GetKLRedpackListResponseData>();
            foreach (var o in klPack.packList)
            {
                AddDataBySorting(dataList, o);
            }
        }
        else if (t == typeof(GetStorePackListData))
        {
            var storePack = responsePack as GetStorePackListData;
            if (storePack.packList == null)
                storePack.packList = new List<GetNearbyStoresResponseData>();
            foreach (var o in storePack.packList)
            {
                AddDataBySorting(dataList, o);
            }
        }
        else if (t == typeof(GetLocationMsgPackListData))
        {
            var msgPack = responsePack as GetLocationMsgPackListData;
            if (msgPack.packList == null)
                msgPack.packList = new List<GetLocationMsg>();
            foreach (var o in msgPack.packList)
            {
                AddDataBySorting(dataList, o);
            }
        }
        else if (t == typeof(GetItemPackListData))
        {
            var itemPack = responsePack as GetItemPackListData;
            if(itemPack.packList == null)
                itemPack.packList = new List<GetItemMsg>();
            foreach (var o in itemPack.packList)
            {
                AddDataBySorting(dataList, o);
            }
        }
        else
        {
            throw new NotSupportedException("未支持的类型");
        }

        // Group and entry coordinates are overwritten in place with the wgLat/wgLon result of
        // PositionUtil.bd09_To_Gps84. This runs before Id is read, so the lookup compares against
        // groups whose coordinates were also converted.
        var gps = PositionUtil.bd09_To_Gps84(responsePack.latitude, responsePack.longitude);
        responsePack.latitude = gps.wgLat;
        responsePack.longitude = gps.wgLon;

        foreach (var o in dataList)
        {
            gps = PositionUtil.bd09_To_Gps84(o.latitude, o.longitude);
            o.latitude = gps.wgLat;
            o.longitude = gps.wgLon;
        }

        var packId = responsePack.Id;
        var index = Global.packList.FindIndex(o => o.Id == packId);
        // An unknown place gets a new group. Only the converted coordinates are copied in; its Id
        // follows from them.
        if (index < 0)
        {
            Global.packList.Add(new GetKlRedpackPackListResponseData { latitude = responsePack.latitude, longitude = responsePack.longitude, packList = new List<GetKLRedpackListResponseData>() });
            index = Global.packList.Count - 1;
        }

        foreach (GetKLRedpackListResponseData data in dataList)
        {
            // A new redpack_id is inserted in time order and marks the group changed until it is
            // drawn. A known id replaces the old entry in place and keeps its position.
            var entryIndex = Global.packList[index].packList.FindIndex(o => o.redpack_id == data.redpack_id);
            if (entryIndex < 0)
            {
                Global.packList[index].pIsDataChange=true;
                AddDataBySorting(Global.packList[index].packList, data);
            }
            else
            {
                // Replacing an entry does not set pIsDataChange, so changed content alone does not
                // add buildings on the next draw.
                Global.packList[index].packList[entryIndex] = data;
            }
        }
    }

    /// <summary>
    /// 刷新红包Pack
    /// </summary>
    private static void RefreshRedpackPack(Action afterAction)
    {
        GetKlRedpackPackList getPack = new GetKlRedpackPackList();
        // The location is read from GoHelper.MyBaiduLocation when this request is sent, not when
        // the chain began.
        getPack.SendWithoutDebug(GPS_Extension.MakeLocationRequest(GoHelper.MyBaiduLocation), (response) =>
        {
            // A null data list becomes empty, so the loop is skipped and afterAction still runs,
            // keeping the chain going.
            if (response.data == null)
                response.data = new List<GetKlRedpackPackListResponseData>();
            foreach (GetKlRedpackPackListResponseData responsePack in response.data)
            {
                AddPackData(responsePack);
            }
            if (afterAction != null)
                afterAction();
        });
    }
    /// <summary>
    /// 刷新店铺Pack
    /// </summary>
    /// <param name="afterAction"></param>
    private static void RefreshStorePack(Action afterAction)
    {
        GetStorePackList getStorePack = new GetStorePackList();
        getStorePack.SendWithoutDebug(GPS_Extension.MakeLocationRequest(GoHelper.MyBaiduLocation), (response) =>
        {
            if (response.data == null)
                response.data = new List<GetStorePackListData>();
            foreach (GetStorePackListData responsePack in response.data)
            {
                AddPackData(responsePack);
            }
            // afterAction is invoked only from this callback, so the next request is not sent
            // until this response has been merged.
            if (afterAction != null)
                afterAction();
        });
    }
    /// <summary>
    /// 刷新LocationMsgPack
    /// </summary>
    /// <param name="afterAction"></param>
    private static void RefreshLocationMsgPack(Action afterAction)
    {
        GetLocationMsgPackList getPack = new GetLocationMsgPackList();
        getPack.SendWithoutDebug(GPS_Extension.MakeLocationRequest(GoHelper.MyBaiduLocation), (response) =>
        {
            if (response.data == null)
                response.data = new List<GetLocationMsgPackListData>();

            // This is logged before AddPackData, so it shows the coordinates as received, before
            // conversion.
            if (StartPage.Inst != null && StartPage.Inst.needDebugLog)
            {
                StringBuilder sb = new StringBuilder();
                foreach (GetLocationMsgPackListData responsePack in response.data)
                {
                    Debug.LogWarning("****");
                    sb.AppendLine($"{responsePack.latitude},{responsePack.longitude}");
                }
                Debug.LogWarning("留言列表分区");
                Debug.LogWarning(sb);
            }

            foreach (GetLocationMsgPackListData responsePack in response.data)
            {
                AddPackData(responsePack);
            }
            if (afterAction != null)
                afterAction();
        });
    }
    /// <summary>
    /// Last request in the chain; RefreshPoints passes DrawPack as its afterAction.
    /// </summary>
    private static void RefreshItemPack(Action afterAction){
        GetItemRedpackPackList getPack = new GetItemRedpackPackList();
        getPack.SendWithoutDebug(GPS_Extension.MakeLocationRequest(GoHelper.MyBaiduLocation), (response) =>
            {
                if (response.data == null)
                    response.data = new List<GetItemPackListData>();
                foreach (GetItemPackListData responsePack in response.data)
                {
                    AddPackData(responsePack);
                }
                if (afterAction != null)
                    afterAction();
            });
    }
    
    private static void DrawPack()
    {
        // Places beyond DragEventControll.m_MaxDistance leave the list first.
        if (DragEventControll.Inst != null && DragEventControll.Inst.onChackDistance != null)
            DragEventControll.Inst.onChackDistance();
        // Destroys markers whose Id no longer matches any group, before markers are matched and
        // created below.
        RemoveUnusedPois();

        foreach (var pack in Global.packList)
        {
            // Empty groups get no marker, and their pIsDataChange flag is left untouched.
            if (pack.packList.Count < 1)
                continue;
            
            var geoId = pack.Id;
            var index = Global.pois.FindIndex(o => o.InfoData.Id == geoId);
            bool hasPack = index > -1;
            bool isDataChange = pack.pIsDataChange;
            // The flag is cleared before any early continue, so a change is handled at most once,
            // even when no building gets added.
            pack.pIsDataChange = false;
            if (hasPack)
            {

                if (isDataChange)
                {
                    List<GetKLRedpackListResponseData> getAllMsg=new List<GetKLRedpackListResponseData>();
                    for (int i = 0; i < pack.packList.Count; i++)
                    {
                        // Only Msg entries become buildings. packList is newest first, so
                        // getAllMsg is too.
                        if (pack.packList[i].pointType == MapInfoPointType.Msg)
                        {
                            getAllMsg.Add(pack.packList[i]);
                        }
                    }

                    // With no messages the marker stays as it is, and the already cleared flag
                    // means this change is not retried.
                    if (getAllMsg.Count <= 0)
                    {
                        continue;
                    }

                    //原有地方
                    RoleTouchFloor RTF=Global.pois[index].GetComponent<RoleTouchFloor>();

                   //当前可放置数量
                    int canNum = Mathf.Min(Mathf.Min(getAllMsg.Count, pack.packList.Count - RTF.pBuildingTap.Count), 6-RTF.pBuildingTap.Count);

                    // At most six buildings stack on one marker, one per entry not yet drawn. With 2
                    // drawn of 4 entries and 3 messages, canNum is min(3,2,4)=2, so the 2 newest are taken.
                    List<GetKLRedpackListResponseData> getMsg = new List<GetKLRedpackListResponseData>();

                    // Take with a zero or negative count yields nothing, so a full stack of six
                    // adds no building. After the reverse below, the oldest of the taken messages
                    // is placed first and the newest ends on top.
                    getMsg.AddRange(getAllMsg.Take(canNum));
                    //反转添加顺序
                    getMsg.Reverse();

                    for (int i = 0; i < getMsg.Count; i++)
                    {
                        if (RTF!= null)
                        {
                            if (RTF.pBuildingTap.Count < 6)
                            {
                                GameObject buildingObject = UnityEngine.Object.Instantiate(GOKoalaGo.Inst.MsgPrefab);
                                
                                buildingObject.transform.parent = Global.pois[index].transform;

                                buildingObject.transform.localEulerAngles +=new Vector3(0,0,0);
                                
                                // Count is read before the Add below, so the first three buildings
                                // sit at heights 4, 14 and 24.
                                buildingObject.transform.localPosition=new Vector3(0,4+10*RTF.pBuildingTap.Count,0);
                                
                                TestForAvatarUrl test = buildingObject.AddComponent<TestForAvatarUrl>();
                                test.url = getMsg[i].avatar;
                                
                                BuildingTapHandler tapHandler = buildingObject.AddComponent<BuildingTapHandler>();
                                // Tapping any building runs the same TouchMethod as the marker
                                // itself.
                                tapHandler.action = new Action(Global.pois[index].InfoData.TouchMethod);
                                
                                // The child renderer that has no materials is the one passed to
                                // ImageDownHelper.LoadAvatar, together with a new copy of
                                // SourceMat and the entry's avatar.
                                MeshRenderer mr = buildingObject.GetComponentsInChildren<MeshRenderer>().First(o => o.materials.Length == 0);
                                
                                Material mat = new Material(GOKoalaGo.Inst.SourceMat);

                                ImageDownHelper.LoadAvatar(mr, mat,  getMsg[i].avatar, false);

                                // Adding to pBuildingTap is what raises the next building and
                                // enforces the cap of six.
                                RTF.pBuildingTap.Add(buildingObject.GetComponent<BuildingTapHandler>());
                            }
                        }
                    }

                    KoalaGoApp.KoalaGoAppGUI.UI_MapTipButton tipButton = Global.pois[index].mapTipButton;
                    tipButton.m_LouCengXinXi.visible = true;
                    // The floor count includes buildings from earlier refreshes. The tip panel is
                    // then raised to 5+10*(Count-1), one unit above the top building, for example
                    // 25 with three buildings.
                    tipButton.m_DescFloor.text = string.Format("{0}层楼", RTF.pBuildingTap.Count);

                    //提高热点化程度  
                    Global.pois[index].tipUIPanel.transform.parent.localPosition =new Vector3(0,5+10*(RTF.pBuildingTap.Count-1),0);

                    //位置信息的染色
                    List<GetKLRedpackListResponseData> dyeGetMsg = new List<GetKLRedpackListResponseData>();
                    // All entries, not just messages, are passed to DisplayContent, and the
                    // reverse puts them oldest first.
                    dyeGetMsg.AddRange(pack.packList);
                    dyeGetMsg.Reverse(); //添加排序逆序
                    // 在显示建筑之后, 按时间显示帖子
                    Global.pois[index].StartCoroutine(Global.pois[index].DisplayContent(dyeGetMsg));
                }
            }
            else
            {
                // A group without a marker gets a new one whether or not its flag was set.
                GOKoalaGo.Inst.MakePoiRedpackPack(Global.packList.Count - 1, pack, false);
            }
        }

        //地图侧边
        GameHUD_Controller.isEndRef = true;
        // The wave shows when any group, empty ones included, lies closer than
        // Global.MyVipData.redpack_distance. Longitude is passed before latitude.
        bool hasClose = Global.packList.Any(o=>GoHelper.DistanceFromMe(o.longitude,o.latitude)<Global.MyVipData.redpack_distance);
        MapPage.MapHud.m_GoWave.visible = hasClose;
    }

    /// <summary>
    /// 去除packList里不存在了的Poi
    /// </summary>
    private static void RemoveUnusedPois()
    {
        // Markers are collected first and removed afterwards, because removing from Global.pois
        // while enumerating it would throw.
        List<PlaceTipData> removeList = new List<PlaceTipData>();
        foreach (PlaceTipData poi in Global.pois)
        {
            bool has = Global.packList.Exists(p => p.Id == poi.InfoData.Id);
            if (!has)
                removeList.Add(poi);
        }

        foreach (PlaceTipData tip in removeList)
        {
            if (tip != null)
            {
                tip.DestroyTip();
                Global.pois.Remove(tip);
            }
        }

        removeList.Clear();
    }
}
