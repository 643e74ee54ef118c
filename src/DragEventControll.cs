/*
 * Drives map dragging and prunes the red-pack list by distance. Awake publishes the instance
 * through Inst. Start disables touch and subscribes the drag handlers. LateUpdate turns the
 * compass image with the device heading and enables touch once the HUD's isEndRef flag turns true.
 * During a drag the correction offset goes to the location manager, and at drag stop CheckSection
 * decides whether the new map position is fed to SimulateGPS. CheckDistance, exposed through
 * onChackDistance, drops packs too far from myTrans.
 */
using UnityEngine;
using BitBenderGames;
using DG.Tweening;
using FairyGUI;

using GoMap;
using WelroTor.Networking.Task;
using WelroTor.Response;
using WelroTor.Networking.GoRedPack;
using WelroTor.Networking.GoUser;


public class DragEventControll : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake wins. Callers in other pages check it for null
	/// before use.
	/// </summary>
	public static DragEventControll Inst;

	public TouchInputController m_Touch;
    public LocationManager m_LocationMag;
	public BoxCollider m_BoxCollider;

	public delegate void OnCheckDistanceDelegate(bool state = false);   //检测红包及其他物件的距离
	public OnCheckDistanceDelegate onChackDistance;		//检测红包及其他物件的距离

    /// <summary>
    /// Makes the touch enable in LateUpdate run only once.
    /// </summary>
    private bool isFirst = true;

    /// <summary>
    /// When true, the avatar's event is removed at every drag start.
    /// </summary>
    public static bool dragIndex = true;

    /// <summary>
    /// Radius passed to IsInSector when a drag stops.
    /// </summary>
    private float section = 200f;
    /// <summary>
    /// Horizontal distance from the avatar figure beyond which CheckSection runs the sector test.
    /// </summary>
    private float baseDistance = 400f;                  //人物矢量底盘距离

	public enum PlaneType
	{
		Horizontal,
		Vertical,
		Space_3D,
	}

	/// <summary>
	/// Packs whose GoHelper distance exceeds this are removed by CheckDistance.
	/// </summary>
	public static double m_MaxDistance = 500;		//删除物件距离

	/// <summary>
	/// Static, so it is shared by every instance. CheckDistance does nothing while it is null.
	/// </summary>
	private static Transform  myTrans ;			//玩家头顶矢量位置
    /// <summary>
    /// Stays at the zero vector until the first drag stop that simulates GPS.
    /// </summary>
    private Vector3 lastPosition;                           //简单记录上次拖动后的位置

	void Awake()
	{
		Inst = this;
	}

	// Use this for initialization
	void Start () 
	{
		// Touch starts disabled and is turned on by LateUpdate once isEndRef is set.
		if (null != m_Touch)
		{

			m_Touch.enabled = false;
			m_Touch.OnDragStart += OnDragStart;
			m_Touch.OnDragUpdate += OnDragUpdate;
			m_Touch.OnDragStop += OnDragStop;	
		}
		// The check runs from the map's position over the player until a drag moves it.
		myTrans = transform;
		onChackDistance = CheckDistance;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
        if (GameHUD_Controller.MapHud != null &&
            GameHUD_Controller.MapHud.m_ButtonLocate != null && 
            GameHUD_Controller.MapHud.m_ButtonLocate.m_Compass !=null
            && GameHUD_Controller.MapHud.m_ButtonLocate.m_Compass.asImage != null
            && GameHUD_Controller.MapHud.m_ButtonLocate.m_Compass.displayObject !=null
            && GameHUD_Controller.MapHud.m_ButtonLocate.m_Compass.displayObject.cachedTransform !=null)
        {
            // Every frame the image rotation follows the compass true heading, minus a fixed 45
            // degrees.
            GameHUD_Controller.MapHud.m_ButtonLocate.m_Compass.asImage.rotation = Input.compass.trueHeading - 45;

        }
        if (GameHUD_Controller.isEndRef && isFirst)
        {
            isFirst = false;
            
            m_Touch.enabled = true;
            if (null != m_LocationMag)
            {
                m_LocationMag.LastLocation = m_LocationMag.currentLocation;
            }
        }
      
	}

	void OnDragStart(Vector3 pos, bool isLongTap)
	{


            if (dragIndex)
            {
                MoveAvatar.Instance.RemoveEvent();
            }
            // Comment posting sets this back to None.
            TwoXOrbitGesture.Inst.SetDragState(TwoXOrbitGesture.DragMode.Drag);
        
	}

	public void OnDragUpdate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset)
	{
        
		if (null != m_LocationMag)
		{
            m_LocationMag.delta = correctionOffset;
		}

    }

    public void OnDragStop(Vector3 dragStopPos, Vector3 dragFinalMomentum)
	{
        myTrans = transform;
		onChackDistance = CheckDistance;
        // Within 400 units of the avatar the result is true and GPS is not moved. Beyond that, the
        // result is true only when the map lies within 200 units of lastPosition. Because
        // Vector3.Angle returns 0 to 180, the 359.999 angle almost never fails.
        bool state = CheckSection();
        if (!state)
        {
            m_LocationMag.SimulateGPS(transform.position);
            lastPosition = this.transform.position;
        }
	}

    /// <summary>
    /// 各种计算
    /// </summary>
    /// <returns></returns>
    public bool CheckSection()
    {
        float distance =0;
        Vector3 target = MoveAvatar.Instance.avatarFigure.transform.position;
        distance = GetDistance(transform.position, target, PlaneType.Horizontal);
        if (distance > baseDistance)
        {
            return IsInSector(transform, lastPosition, section, 359.999f, true, PlaneType.Space_3D);
        }
        else
        {
            return true;
        }

    }

    //红包边界检测
    public void CheckDistance(bool state = false)
	{
		
		if (null == myTrans)
			return;

		Coordinates cl = Coordinates.convertVectorToCoordinates(myTrans.position);

		// Iterating backwards keeps RemoveAt from shifting entries that have not been checked yet.
		for (int i = Global.packList.Count - 1; i >= 0; i--)
		{
			var distance = GoHelper.DistanceBetweenPlaces (cl, Global.packList[i].longitude, Global.packList[i].latitude);
			if (distance > m_MaxDistance)
			{
				Global.packList.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Gets the distance.
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	/// <param name="plane">Plane.</param>
	public  float GetDistance(Vector3 from, Vector3 to, PlaneType plane = PlaneType.Horizontal)
	{
		if (plane == PlaneType.Horizontal) 
		{
			// The horizontal distance ignores y. Space_3D uses the full Vector3.Distance.
			return Mathf.Sqrt (Mathf.Pow (from.x - to.x, 2) + Mathf.Pow (from.z - to.z, 2));
		}  
		else if (plane == PlaneType.Vertical) 
		{
			return Mathf.Sqrt (Mathf.Pow (from.x - to.x, 2) + Mathf.Pow (from.z - to.z, 2));
		} 
		else 
		{
			return Vector3.Distance (from, to);
		}
	}

	/// <summary>
	/// 获取锥体矢量坐标
	/// </summary>
	/// <returns>The vector.</returns>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	private Vector3 GetVector(Vector3 from, Vector3 to)
	{
		// x and z are differences, while y is copied from the source position.
		return new Vector3 (to.x - from.x, from.y, to.z - from.z);
	}

	/// <returns><c>true</c>, if in sector was ised, <c>false</c> otherwise.</returns>
	/// <param name="source">Source.</param>
	/// <param name="target">Target.</param>
	/// <param name="radius">Radius.</param>
	/// <param name="angle">Angle.</param>
	/// <param name="world">If set to <c>true</c> world.</param>
	public bool IsInSector(Transform source, Vector3 target, float radius, float angle = 359.9999F, bool world = true, PlaneType plane = PlaneType.Horizontal)
	{
		float distanceTotarget = GetDistance(source.transform.position, target, plane);

		Vector3 toTarget = Vector3.zero;
		Vector3 forwardPoint = Vector3.zero;

		toTarget = GetVector (source.transform.position, target);
		forwardPoint = source.position + source.rotation * Vector3.forward * radius;
		
		float angleTotarget = Vector3.Angle (toTarget, forwardPoint);     
	    // True only when the target is closer than radius and the angle lies within half of angle
	    // on either side.
	    if (distanceTotarget < radius)  
		{  
			if (angleTotarget < (angle / 2) && angleTotarget > -(angle / 2))  
				return true;  
		}
		return false;
	}

    /// <summary>
    /// 是否在世界地图的某个位置
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsCover(Vector3 pos)
    {
        // Returns false when no collider is assigned.
        if (null != m_BoxCollider)
            return m_BoxCollider.bounds.Contains(pos);
        else
            return false;

    }

	void OnGUI()
	{
	}
}
