/*
 * Models the points shown on a map and what happens when one is touched. The static Create factory
 * picks a concrete point class by the exact runtime type of a response-data object. Each class
 * keeps that object as RawData and exposes name, icon, coordinates and counts from it. Touching a
 * single point opens a UI_RedBagInfoCard page: TouchMethod wires its buttons, FirstFillInfoCard
 * fills what is known locally, and the subclass's DisplayDetail then fills name, level,
 * description and tags through LateDataFillInfoCard, for most subclasses from request callbacks. A
 * grouped point holds a packList; touching it opens one entry directly or shows a list, and the
 * chosen entry is sent back through Create. Several steps write shared Global fields, such as the
 * selected point and the current redpack, user and store info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using WelroTor.Networking.GoRedpack;
using WelroTor.Networking.GoStore;
using WelroTor.Networking.GoUser;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using FairyGUI;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Component with empty Start and Update callbacks; it carries no data or behaviour of its own.
/// </summary>
public class IMapInfoPoint : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}

/// <summary>
/// Common shape of every map point. Subclasses derive the data accessors from their response data.
/// parent and Index come from outside the data, and MapInfoPointFunctionBase.TouchMethod copies
/// them into Global when the point is selected.
/// </summary>
public abstract class MapInfoPointBase
{
    /// <summary>
    /// Assigned by Create only after the constructor returns, so subclass constructors cannot read
    /// it.
    /// </summary>
    public Transform parent;
    /// <summary>
    /// Not set anywhere in this code; TouchMethod copies it into Global.SelectedKoalaIndex.
    /// </summary>
    public int Index;

    public abstract MapInfoPointType PlaceType { get; }

    /// <summary>
    /// Meaning depends on the subclass: count minus remain_count for redpacks and item packs, the
    /// store's redpack count, the number of entries for a grouped point, and -1 for messages.
    /// </summary>
    public abstract int GainedNum { get; }

    public abstract string Name { get;}

    public abstract string Icon { get;}
    public abstract long Id { get; }

    public abstract double Latitude { get; }
    public abstract double Longitude { get; }

    public abstract void TouchMethod();

    public abstract string Describe { get; }

    /// <summary>
    /// True when the player is close enough to act on the point; grouped points check whether any
    /// entry is close enough.
    /// </summary>
    public abstract bool Reachable { get;}

    //重定向工厂方法
    public static MapInfoPointBase Create(Transform parent, MapInfoPointResponseDataBase data)
    {
        // Matching below compares exact types, so a subclass of a listed type is not matched and
        // ends in NotSupportedException. A null data argument throws here, before any point is
        // built.
        var type = data.GetType();


        MapInfoPointBase mapInfoPoint;
        if (type == typeof(GetKLRedpackListResponseData))
            mapInfoPoint = new MapInfoPointRedpack((GetKLRedpackListResponseData) data);
        else if (type == typeof(GetNearbyStoresResponseData))
            mapInfoPoint = new MapInfoPointStore((GetNearbyStoresResponseData) data);
        else if (type == typeof(GetLocationMsg))
            mapInfoPoint = new MapInfoPointMsg((GetLocationMsg) data);
        else if (type==typeof(GetItemMsg))
            mapInfoPoint = new MapInfoPointItemPack((GetItemMsg)data);
        else if (type == typeof(GetKlRedpackPackListResponseData))
            mapInfoPoint = new MapInfoPointRedpackPack((GetKlRedpackPackListResponseData)data);
        else
            throw  new NotSupportedException("不支持的类型");

        // Set after construction because the subclass constructors take only the data.
        mapInfoPoint.parent = parent;
        return mapInfoPoint;
    }
    
    
}

/// <summary>
/// Adds no members to MapInfoPointBase.
/// </summary>
public abstract class MapInfoPointFunctionBase : MapInfoPointBase
{

}



/// <summary>
/// Typed layer that keeps the response object so subclass properties can read its fields directly.
/// </summary>
public abstract class MapInfoPointBase<T> : MapInfoPointBase where T : MapInfoPointResponseDataBase
{
    /// <summary>
    /// Through Create this is never null, since data.GetType() would already have thrown.
    /// </summary>
    protected T RawData;

    protected MapInfoPointBase(T data)
    {
        RawData = data;
    }
}
public abstract class MapInfoPointFunctionBase<T> : MapInfoPointBase<T>
    where T : MapInfoPointResponseDataBase
{
    /// <summary>
    /// Text longer than this is cut to descMaxLength - 2 characters plus "...". A 40-character text
    /// becomes 32 characters plus "...", 35 in all. Being a static field of a generic class, each
    /// closed type such as the store and message variants has its own copy.
    /// </summary>
    public static int descMaxLength = 34;
    /// <summary>
    /// Matches LateDataFillInfoCard, so DisplayDetail can fill the card later from inside request
    /// callbacks.
    /// </summary>
    public delegate void LateDataFillDelegate(UI_RedBagInfoCard m_RedBagInfoCard, string name,
        string level, string desc, List<TagType> tags);
    /// <summary>
    /// Strict less-than: a point at exactly redpack_distance counts as out of reach.
    /// </summary>
    public override bool Reachable
    {
        get { return GoHelper.DistanceFromMe(Longitude, Latitude) < Global.MyVipData.redpack_distance; }
    }

    /// <summary>
    /// Called last in TouchMethod. It sets the card state (m_LeiXing) and must end by calling the
    /// delegate or LateDataFillInfoCard to fill name, level, description and tags.
    /// </summary>
    protected abstract void DisplayDetail(UI_RedBagInfoCard infoCard, LateDataFillDelegate dataFillDelegate);

    public MapInfoPointFunctionBase(T data) : base(data)
    {
    }

    /// <summary>
    /// Default action of the get button. It closes the card, then opens the AR scene;
    /// MapInfoPointMsg replaces this with the comment page.
    /// </summary>
    public virtual void DoActionTouched(UI_RedBagInfoCard m_RedBagInfoCard)
    {
        Global.RemovePage(m_RedBagInfoCard);
        MapPage.ShowARScene();
    }

    /// <summary>
    /// Order matters. The selection is recorded in Global, then the card is created and pushed, its
    /// buttons are wired, local data is filled, and last DisplayDetail starts the detail fill that
    /// may overwrite the name and description.
    /// </summary>
    public override void TouchMethod()
    {
        Global.selectedPoi = parent;
        Global.SelectedKoalaIndex = Index;
        Debug.Log($"POI selected index: {Global.SelectedKoalaIndex}");

        var m_RedBagInfoCard = UI_RedBagInfoCard.CreateInstance();

        Navigation.Push(m_RedBagInfoCard);

        // Both close buttons do the same thing: remove this card page.
        m_RedBagInfoCard.m_ButtonInfoCardClose.onClick.Add(
            () => { Global.RemovePage(m_RedBagInfoCard); });

        m_RedBagInfoCard.m_ButtonRedBagClose.onClick.Add(
            () => { Global.RemovePage(m_RedBagInfoCard); });

        // When the card was opened from the grouped-point list, that list page is removed as well
        // before the action runs.
        m_RedBagInfoCard.m_ButtonRedBagGet.onClick.Add(
            () =>
            {
                if (Global.m_RedBagInfoList != null)
                {
                    Global.RemovePage(Global.m_RedBagInfoList);
                }

                DoActionTouched(m_RedBagInfoCard);
            });

        m_RedBagInfoCard.m_ButtonRedBagGet_2.onClick.Add(
            () =>
            {
                // Read when the button is clicked, not when the card opens, so they come from the
                // point's current properties.
                var name = Name;
                var latitude = Latitude;
                var longitude = Longitude;
                var id = Id;

                // The share link combines this point's coordinates, the text of the map HUD's
                // location label and the point Id.
                MapPage.ShowWeChatShareMenu($"{Global.currentUserInfo.nickname}:我有一个惊天大秘密，不想知道，不要点开",
                    "可能关乎你的钱包，关乎你的爱情，关乎你的幸福",
                    GoHelper.GetShareUrl(latitude, longitude, 2,
                        MapPage.MapHud.m_Location.text, id.ToString()));
            });


        // The name and distance labels are filled again by FirstFillInfoCard. The level label is
        // written only by LateDataFillInfoCard, so it stays empty until then.
        m_RedBagInfoCard.m_NameLabel.text = string.Empty;
        m_RedBagInfoCard.m_LevelLabel.text = string.Empty;
        m_RedBagInfoCard.m_distance.text = string.Empty;

        // Empties the tag list so it shows nothing until LateDataFillInfoCard sets its item count.
        MapPage.SetListVirtualAndMakeEmpty(m_RedBagInfoCard.m_TagList, false);
        // Altitude is passed as 0; only latitude and longitude are used afterward.
        Coordinates location = new Coordinates(Latitude, Longitude, 0);
        FirstFillInfoCard(m_RedBagInfoCard, Icon, location);

        // Passes LateDataFillInfoCard as the delegate, so a subclass fills the card the same way
        // whether it calls the delegate or the method.
        DisplayDetail(m_RedBagInfoCard, LateDataFillInfoCard);
    }

    /// <summary>
    /// Fills the parts known without a request: avatar image, distance, name and shortened
    /// description.
    /// </summary>
    public void FirstFillInfoCard(UI_RedBagInfoCard m_RedBagInfoCard, string avatar, Coordinates location)
    {
        ImageDownHelper.LoadAvatar(
            m_RedBagInfoCard.m_Avatar.GetChild("icon").asLoader,
            avatar, false);
        double distance = GoHelper.DistanceFromMe(location.longitude, location.latitude);
        GPS myLocate = GoHelper.MyBaiduLocation;
        Debug.Log($"我的位置：({myLocate.wgLat}, {myLocate.wgLon})");
        Debug.Log($"红包位置：({location.latitude}, {location.longitude})");
        Debug.LogWarning("open time ----" + Time.time);
        // F0 rounds to whole metres, so 123.6 shows as 124.
        m_RedBagInfoCard.m_distance.text = $"当前距离{distance:F0}米";

        // The distance and avatar are filled even without data; the name and description are
        // filled only when data exists.
        if (RawData != null)
        {
            m_RedBagInfoCard.m_NameLabel.text = Name;
            string cutString = Describe;
            // Same cut as in LateDataFillInfoCard; see descMaxLength.
            if (cutString.Length > descMaxLength)
            {
                cutString = cutString.Substring(0, descMaxLength - 2);
                cutString += "...";
            }
            m_RedBagInfoCard.m_DescLabel.text = cutString;
        }
    }

    /// <summary>
    /// Overwrites name and level unconditionally, even with empty strings. The description is
    /// replaced only when desc is non-empty, so otherwise the first-fill text stays. Tags are
    /// rendered only when the list is not null.
    /// </summary>
    public void LateDataFillInfoCard(UI_RedBagInfoCard m_RedBagInfoCard, string name, 
        string level, string desc, List<TagType> tags)
    {
        m_RedBagInfoCard.m_NameLabel.text = name;
        m_RedBagInfoCard.m_LevelLabel.text = level;
        if (!string.IsNullOrEmpty(desc))
        {
            string cutString = desc;
            if (cutString.Length > descMaxLength)
            {
                cutString = cutString.Substring(0, descMaxLength - 2);
                cutString += "...";
            }
            m_RedBagInfoCard.m_DescLabel.text = cutString;
        }

        if (tags != null)

        {
            // The renderer is set before numItems, because assigning numItems makes the FairyGUI
            // list render its items through itemRenderer. The lambda reads the captured tags list
            // by index.
            m_RedBagInfoCard.m_TagList.itemRenderer = (int i, GObject item) =>
            {           
                    // Assumes every item in m_TagList is a UI_TagListItem2.
                    var button = (UI_TagListItem2)item;               
                button.title = tags[i].tagName;                
            };

            foreach (var tag in tags)
            {
                Debug.Log(tag.tagName);
            }

            m_RedBagInfoCard.m_TagList.numItems = tags.Count;
        }

    }
}


/// <summary>
/// Coupon point. Its detail fill works like the redpack one: a fetched-status check and an owner
/// lookup run as separate requests.
/// </summary>
public class MapInfoPointItemPack : MapInfoPointFunctionBase<GetItemMsg>
{
    public MapInfoPointItemPack(GetItemMsg data) : base(data)
    {
    }

    protected override void DisplayDetail(UI_RedBagInfoCard infoCard, LateDataFillDelegate dataFillDelegate)
    {
        var redpackData= RawData;
        // Sets the shared current redpack before any request is sent.
        Global.currentRedpack = (GetKLRedpackListResponseData)redpackData;

        // Initial state: 0 when in reach, 3 otherwise. The CheckIsFetched callback may later
        // change it to 4. The two requests are independent, and this code does not fix which
        // callback runs first.
        infoCard.m_LeiXing.selectedIndex =
            GoHelper.DistanceFromMe(Longitude, Latitude) < Global.MyVipData.redpack_distance
                ? 0
                : 3;

        var sendTime = Time.time;

        new CheckIsFetched().Send(
                  new CheckIsFetchedRequest
                  {
                      id = redpackData.redpack_id,
                  redpack_type=redpackData.redpack_type
                  },
                  response =>
                  {
                      if (Application.isEditor)
                          Debug.LogError("redpackisPUll DOWN111" + response.data.status);

                      // Status -1 overrides the distance state whether or not the point is in
                      // reach.
                      if (response.data.status == -1)
                      {
                          infoCard.m_LeiXing.selectedIndex = 4;
                      }
                  });

        // Looks up the user who placed this point, to fill level, profile and tags.
        var getUser = new GetUserInfo();


        getUser.Send(new GetUserInfoRequest
        {
            uid = redpackData.user_id
        }, response =>
        {
            Debug.Log($"红包ID: {redpackData.redpack_id}" + "***get time ====" + Time.time + "--user==" +
                      (Time.time - sendTime));


            // Storing user info and clearing store info leaves Global describing a redpack rather
            // than a store.
            Global.currentRedpackUserInfo = response.data;
            Global.currentStoreInfo = null;

            var level = $"Lv.{response.data.levelId}";

            // The top tag and its sub-tags are flattened into one list, top tag first. When no
            // tags are returned the list stays empty, and the tag list shows no items.
            List<TagType> tagTypesTemp = new List<TagType>();
            if (response.data.tags != null)
            {
                tagTypesTemp.Add(new TagType()
                {
                    tagId = response.data.tags.tagId,
                    tagName = response.data.tags.tagName
                });
                Debug.Log("标签：" + tagTypesTemp[tagTypesTemp.Count - 1].tagName);
                if (response.data.tags.subTags != null)
                {
                    foreach (TagType tag in response.data.tags.subTags)
                    {
                        tagTypesTemp.Add(new TagType()
                        {
                            tagId = tag.tagId,
                            tagName = tag.tagName
                        });
                    }
                }
            }
            // The name comes from this point's own data, not from the user response; the user's
            // profile becomes the description.
            dataFillDelegate(infoCard,Name, level, Global.currentRedpackUserInfo.profile, tagTypesTemp);
        },
            () =>
            {
            });
    }

    public override MapInfoPointType PlaceType => MapInfoPointType.Coupon;

    /// <summary>
    /// Amount taken so far: count 10 with remain_count 3 gives 7.
    /// </summary>
    public override int GainedNum
    {
        get
        {            
                return RawData.count - RawData.remain_count;            
        }
    }

    public override string Name => RawData.nickname;
    public override string Icon => RawData.avatar;

    public override long Id => RawData.redpack_id;
    public override double Latitude => RawData.latitude;
    public override double Longitude => RawData.longitude;

    /// <summary>
    /// Returns an empty string in both branches, so the first fill shows no description until the
    /// owner's profile arrives.
    /// </summary>
    public override string Describe
    {
        get
        {
            if (RawData == null)
                return string.Empty;
            return string.Empty;
        }
    }
}


/// <summary>
/// Message point. It sends no request: the card is filled at once from the message content, and the
/// get button opens the comment page.
/// </summary>
public class MapInfoPointMsg : MapInfoPointFunctionBase<GetLocationMsg>
{
    public MapInfoPointMsg(GetLocationMsg data) : base(data)
    {
    }

    public override void DoActionTouched(UI_RedBagInfoCard m_RedBagInfoCard)
    {
        Global.RemovePage(m_RedBagInfoCard);
        CommentPostController.Show();
    }

    public override double Latitude => RawData.latitude;

    public override double Longitude => RawData.longitude;

    protected override void DisplayDetail(UI_RedBagInfoCard infoCard, LateDataFillDelegate dataFillDelegate)
    {
        // State 2 is set without a distance check.
        infoCard.m_LeiXing.selectedIndex = 2;
        infoCard.m_CommentsLabel.text =RawData.content;

        // The level is cleared and the content becomes the description. Null tags leave the tag
        // list as TouchMethod emptied it.
        LateDataFillInfoCard(infoCard,  Name, string.Empty, RawData.content, null);
        
    }

    public override MapInfoPointType PlaceType => MapInfoPointType.Msg;

    public override int GainedNum
    {
        // Messages have no count; -1 marks that.
        get { return -1; }
    }

    public override string Name => RawData.nickname;
    public override string Icon => RawData.avatar;

    public override long Id => RawData.msg_id;

    public override string Describe
    {
        get
        {
            if (RawData == null)
                return string.Empty;

            return RawData.content;
        }
    }
}

/// <summary>
/// Redpack point. The detail fill checks whether the redpack was already fetched and loads its
/// owner's profile and tags.
/// </summary>
public class MapInfoPointRedpack : MapInfoPointFunctionBase<GetKLRedpackListResponseData>
{
    public MapInfoPointRedpack(GetKLRedpackListResponseData data) : base(data)
    {
    }

    protected override void DisplayDetail(UI_RedBagInfoCard infoCard, LateDataFillDelegate dataFillDelegate)
    {
        var redpackData = RawData;
        // Written before the requests are sent, so Global names this redpack while the card is
        // open even if no response arrives.
        Global.currentRedpack = redpackData;

        // Same state rule as the coupon point: 0 in reach, 3 out of reach, and 4 later if
        // CheckIsFetched reports status -1.
        infoCard.m_LeiXing.selectedIndex =
            GoHelper.DistanceFromMe(Longitude, Latitude) < Global.MyVipData.redpack_distance
                ? 0
                : 3;

        var sendTime = Time.time;
        Debug.LogWarning("send -====" + sendTime);
        new CheckIsFetched().Send(
                  new CheckIsFetchedRequest
                  {
                      id = redpackData.redpack_id,
                      redpack_type = redpackData.redpack_type
                  },
                  response =>
                  {                 

                      if (response.data.status == -1)
                      {
                          infoCard.m_LeiXing.selectedIndex = 4;
                      }
                  });

        var getUser = new GetUserInfo();

        getUser.Send(new GetUserInfoRequest
        {
            uid = redpackData.user_id
        }, response =>
        {
            Debug.LogWarning($"红包ID: {redpackData.redpack_id}" + "***get time ====" + Time.time + "--user==" +
                      (Time.time - sendTime));

            Global.currentRedpackUserInfo = response.data;
            Global.currentStoreInfo = null;

            var level = $"Lv.{response.data.levelId}";

            // Flattened like the coupon tags; an empty list renders no items.
            List<TagType> tagTypesTemp = new List<TagType>();
            if (response.data.tags != null)
            {
                tagTypesTemp.Add(new TagType()
                {
                    tagId = response.data.tags.tagId,
                    tagName = response.data.tags.tagName
                });
                Debug.Log("标签：" + tagTypesTemp[tagTypesTemp.Count - 1].tagName);
                if (response.data.tags.subTags != null)
                {
                    foreach (TagType tag in response.data.tags.subTags)
                    {
                        tagTypesTemp.Add(new TagType()
                        {
                            tagId = tag.tagId,
                            tagName = tag.tagName
                        });
                        Debug.Log("标签：" + tagTypesTemp[tagTypesTemp.Count - 1].tagName);
                    }
                }
            }
            dataFillDelegate(infoCard,Name, level, Global.currentRedpackUserInfo.profile, tagTypesTemp);
        },
            () =>
            {
               
            });
    }

    public override MapInfoPointType PlaceType => MapInfoPointType.Redpack;

    /// <summary>
    /// Amount taken so far, count minus remain_count.
    /// </summary>
    public override int GainedNum
    {
        get
        {            
                return RawData.count - RawData.remain_count;           
        }
    }

    public override string Name => RawData.nickname;
    public override string Icon => RawData.avatar;

    public override long Id => RawData.redpack_id;
    public override double Latitude => RawData.latitude;
    public override double Longitude => RawData.longitude;

    public override string Describe
    {
        get
        {
            // FairyGUI UBB markup greys the placeholder text. A non-empty profile from the late
            // fill replaces it on the card.
            return "[color=#cccccc]这老伙计忙着挖宝，没时间写简介";
        }
    }
}

/// <summary>
/// Point that groups several entries at one spot. It derives from MapInfoPointBase&lt;T&gt; rather
/// than the function base, so it has no info card of its own; touching it opens one of its entries.
/// </summary>
public class MapInfoPointRedpackPack: MapInfoPointBase<GetKlRedpackPackListResponseData>
{
    public MapInfoPointRedpackPack(GetKlRedpackPackListResponseData data) : base(data)
    {
    }

    public override MapInfoPointType PlaceType => MapInfoPointType.RedpackList;

    /// <summary>
    /// Number of grouped entries.
    /// </summary>
    public override int GainedNum => RawData.packList.Count;
    public override string Name => string.Empty;
    public override string Icon => string.Empty;

    /// <summary>
    /// Built from the coordinates rather than sent by the server. Latitude and longitude are scaled
    /// by 100000 and truncated toward zero, then latitude fills the digits above 10^8. With
    /// latitude 30.5 and longitude 120.25: 3050000 * 100000000 + 12025000 = 305000012025000.
    /// </summary>
    public override long Id
    {
        get
        {
            long lat = (long) (RawData.latitude * 100000);
            long lon = (long) (RawData.longitude * 100000);

            long id = lat * 100000000 + lon;
            return id;
        }
    }

    public override string Describe => string.Empty;

    /// <summary>
    /// Picks one entry to stand for the group, the same one each time for an unchanged location and
    /// list. It returns -1 for an empty list. With the Id 305000012025000 and 3 entries, the
    /// remainder is 0, so entry 0 is chosen.
    /// </summary>
    public int LocationIndex
    {
        get
        {
            if (RawData.packList.Count < 1)
                return -1;
            // The Id is negative in the southern hemisphere, where % gives a negative remainder.
            var mod = (int) Math.Abs(Id%RawData.packList.Count);
            return mod; }
    }

    /// <summary>
    /// Position of the entry chosen by LocationIndex; an empty list throws instead of returning a
    /// value.
    /// </summary>
    public override double Latitude
    {
        get
        {
            if (LocationIndex < 0)
            {
                Debug.LogWarning("Argument is out of range.");
                throw new NullReferenceException("列表空");
            }

            if (RawData.packList.Count > 0)
                return RawData.packList[LocationIndex].latitude;
            throw new NullReferenceException("列表空");
        }
    }

    /// <summary>
    /// The Count check covers the empty case, where LocationIndex would be -1.
    /// </summary>
    public override double Longitude
    {
        get
        {
            if (RawData.packList.Count > 0)
                return RawData.packList[LocationIndex].longitude;
            throw new NullReferenceException("列表空");
        }
    }

    /// <summary>
    /// Touches that land on the UI are passed only when the target object's name equals
    /// "MapTipButton", the type name of UI_MapTipButton without its "UI_" prefix.
    /// </summary>
    public override void TouchMethod() 
    {
        Debug.LogWarning("触摸模型");
        if (Stage.isTouchOnUI)
        {
            Debug.LogWarning("触摸UI层, " + Stage.inst.touchTarget.gameObject.name);
            if (Stage.inst.touchTarget.gameObject.name != typeof(UI_MapTipButton).Name.Replace("UI_", string.Empty))
                //拦截非UI_MapTipButton的触摸
            {
                Debug.LogWarning("拦截");
                return;
            }
            Debug.LogWarning("通过");
        }
        // A single entry opens its card directly. With more than one, a list page is shown, and it
        // calls ItemClicked with the chosen index.
        if (RawData.packList.Count == 1)
        {
            // Only the single-entry path clears the selected-point info here.
            Global.ClearSelectedPoiInfo();
            ItemClicked(0);
        }
        else
        {
            RedBagInfoListController.Show(RawData, ItemClicked);
        }
    }

    /// <summary>
    /// Builds a point for one entry and touches it, which normally opens that entry's info card.
    /// </summary>
    private void ItemClicked(int selectedIndex)
    {
        var infoBase = RawData.packList[selectedIndex];
        MapInfoPointBase mapInfoPoint = null;

        // The cast must match the entry's real type, because Create then dispatches on the exact
        // runtime type. The Redpack branch passes the entry uncast and leaves that check to
        // Create.
        if (infoBase.pointType == MapInfoPointType.Store)
            mapInfoPoint = MapInfoPointBase.Create(parent, (GetNearbyStoresResponseData) infoBase);
        else if (infoBase.pointType == MapInfoPointType.Redpack)
            mapInfoPoint = MapInfoPointBase.Create(parent, infoBase);
        else if (infoBase.pointType == MapInfoPointType.Msg)
            mapInfoPoint = MapInfoPointBase.Create(parent, (GetLocationMsg) infoBase);
        else if (infoBase.pointType == MapInfoPointType.Coupon)
            mapInfoPoint = MapInfoPointBase.Create(parent, (GetItemMsg) infoBase);
        else
            throw new NotSupportedException();


        // The new point shares this point's parent, but its Index keeps the default 0, which its
        // TouchMethod copies into Global.SelectedKoalaIndex.
        mapInfoPoint.TouchMethod();
    }

    /// <summary>
    /// Reachable when any single entry is within redpack_distance; LocationIndex is not used here.
    /// </summary>
    public override bool Reachable
    {
        get
        {
            return RawData.packList.Any(
                o => GoHelper.DistanceFromMe(o.longitude, o.latitude) < Global.MyVipData.redpack_distance);
        }
    }
}

/// <summary>
/// Store point. Its tags are loaded with GetStoreTags, and its address serves as the description.
/// </summary>
public class MapInfoPointStore : MapInfoPointFunctionBase<GetNearbyStoresResponseData>
{
    public MapInfoPointStore(GetNearbyStoresResponseData data) : base(data)
    {
    }

    public override double Latitude => RawData.lat;

    public override double Longitude => RawData.lng;

    protected override void DisplayDetail(UI_RedBagInfoCard infoCard, LateDataFillDelegate dataFillDelegate)
    {
        var storeData = RawData;

        var sendTime = Time.time;
        Debug.LogWarning("send -====" + sendTime);
        var getStoreTags = new GetStoreTags();
        getStoreTags.Send(new GetStoreTagsRequest
        {
            storeId = (int)Id
        }, response =>
        {
            Debug.LogWarning($"�̼�ID: {storeData.id}---=="  + Time.time + "--user==" +
                      (Time.time - sendTime) + "---==" +sendTime);
            
            // Clearing the redpack fields and setting the store leaves Global describing this
            // store only.
            Global.currentRedpack = null;
            Global.currentRedpackUserInfo = null;
            Global.currentStoreInfo = storeData;

            // Stores have no level, so the level label is cleared.
            var level = string.Format(string.Empty);

            var tagTypesTemp = new List<TagType>();
            // The top tag is added first, then each sub-tag. A null response.data leaves the list
            // empty.
            if (response.data != null)
            {
                tagTypesTemp.Add(new TagType()
                {
                    tagId = response.data.topTag.tag_id,
                    tagName = response.data.topTag.tag_name
                });
                Debug.Log("��ǩ��" + tagTypesTemp[tagTypesTemp.Count - 1].tagName);
                if (response.data.subTags != null)
                {
                    foreach ( StoreTagType tag in response.data.subTags)
                    {
                        Debug.Log("��ǩ��" + tagTypesTemp[tagTypesTemp.Count - 1].tagName);
                        tagTypesTemp.Add(new TagType()
                        {
                            tagId = tag.tag_id,
                            tagName = tag.tag_name
                        });
                    }
                }
            }
            // The store address is the description; the level is empty.
            LateDataFillInfoCard(infoCard, Name, level, Global.currentStoreInfo.address, tagTypesTemp);
            Debug.LogWarning("***alltime ==---==" + Time.time + "--user==" +
                      (Time.time - sendTime) );
        },()=>
        {
        });


        // Set right after sending, without waiting for the response: 1 when in reach, 5 otherwise.
        infoCard.m_LeiXing.selectedIndex =
            GoHelper.DistanceFromMe(Longitude, Latitude) < Global.MyVipData.redpack_distance
                ? 1
                : 5;
    }

    public override MapInfoPointType PlaceType => MapInfoPointType.Store;

    /// <summary>
    /// The number of redpacks the store data reports.
    /// </summary>
    public override int GainedNum => RawData.store_redpack_count;

    public override string Name => RawData.name;
    public override string Icon => RawData.avatar;

    public override long Id => RawData.id;

    public override string Describe
    {
        get
        {
            if (RawData == null)
                return string.Empty;
            return RawData.address;
        }
    }
}
