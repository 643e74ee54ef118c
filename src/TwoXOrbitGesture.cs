using UnityEngine;

/// <summary>
/// The map camera: orbits target (the player's avatar) at distance. In None it looks at the avatar
/// from behind at the default angles, in Drag a one-finger drag turns it freely around the avatar,
/// and in Agile it turns with the phone's compass heading. A drag of the map switches to Drag, and
/// TimeController switches back to None, which resets the view.
/// </summary>
public class TwoXOrbitGesture : MonoBehaviour
{
    public enum DragMode
    {
        None,
        Drag,
        Agile
    }

    public static TwoXOrbitGesture Inst;

    public Transform target;
    public float distance = 60f;
    /// <summary>
    /// Default angle above the horizon, in degrees.
    /// </summary>
    public float pitch = 45f;
    /// <summary>
    /// Degrees turned per pixel of drag.
    /// </summary>
    public float rotateSpeed = 0.3f;

    public DragMode dragMode { get; private set; }

    private float yaw;
    private float currentPitch;
    private Vector2 lastTouch;
    private bool touching;

    private void Awake()
    {
        Inst = this;
        currentPitch = pitch;
    }

    private void OnDestroy()
    {
        if (Inst == this)
            Inst = null;
    }

    public void SetDragState(DragMode mode)
    {
        dragMode = mode;
        touching = false;
        if (mode == DragMode.None)
        {
            yaw = 0;
            currentPitch = pitch;
        }
    }

    private void LateUpdate()
    {
        if (dragMode == DragMode.Agile)
        {
            yaw = Input.compass.trueHeading;
        }
        else if (dragMode == DragMode.Drag)
        {
            RotateByTouch();
        }

        if (target == null)
            return;
        Quaternion rotation = Quaternion.Euler(currentPitch, yaw, 0);
        transform.rotation = rotation;
        transform.position = target.position + rotation * new Vector3(0, 0, -distance);
    }

    private void RotateByTouch()
    {
        if (Input.touchCount != 1)
        {
            touching = false;
            return;
        }
        Vector2 position = Input.touches[0].position;
        if (touching)
        {
            yaw += (position.x - lastTouch.x) * rotateSpeed;
            currentPitch = Mathf.Clamp(currentPitch - (position.y - lastTouch.y) * rotateSpeed, 10f, 85f);
        }
        lastTouch = position;
        touching = true;
    }
}
