using UnityEngine;

/// <summary>
/// Watches a timeout and resets the drag mode of TwoXOrbitGesture once it fires; a TempTime of -1
/// means the check is off.
/// </summary>
public class TimeController : MonoBehaviour
{
    static public TimeController Inst;
    public double TempTime;

    public double currentTime;
    public double time;

    void Start()
    {
        Inst = this;
        TempTime = Time.realtimeSinceStartup;
        SetTime(-1);
    }

    void Update()
    {
        if (TempTime == -1)
        {
            return;
        }

        time = Time.time;
        // Once the timeout has passed, the gesture is reset only while a drag is active; TempTime
        // is then set to -1, so it fires once until SetTime runs again.
        if (time >= (currentTime + TempTime) && TwoXOrbitGesture.Inst.dragMode != TwoXOrbitGesture.DragMode.None)
        {
            TwoXOrbitGesture.Inst.SetDragState(TwoXOrbitGesture.DragMode.None);
            resetTime();
            TempTime = -1;
        }
    }

    public double ShowCurrentTime()
    {
        return Time.time;
    }

    public void resetTime()
    {
        time = 0;
    }
    
    /// <summary>
    /// 设置超时时间
    /// </summary>
    public void SetTime(float fTime = 1)
    {
        resetTime();
        TempTime = fTime;
        currentTime = Time.time;
    }
}
