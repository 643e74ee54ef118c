// Stand-in for the BitBender Games touch input controller (Mobile Touch Camera), not the real library: the
// drag events of the map camera. There is no touch screen, so the host simulates a drag with SimulateDrag.
using UnityEngine;

namespace BitBenderGames
{
    public delegate void InputDragStartDelegate(Vector3 pos, bool isLongTap);
    public delegate void DragUpdateDelegate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset);
    public delegate void DragStopDelegate(Vector3 dragStopPos, Vector3 dragFinalMomentum);

    public class TouchInputController : MonoBehaviour
    {
        public event InputDragStartDelegate OnDragStart;
        public event DragUpdateDelegate OnDragUpdate;
        public event DragStopDelegate OnDragStop;

        /// <summary>Stand-in only: a one-finger drag that moves the camera (this object) by offset on the
        /// ground plane, raising OnDragStart, OnDragUpdate and OnDragStop. Ignored while disabled.</summary>
        public void SimulateDrag(Vector3 offset)
        {
            if (!enabled)
                return;
            Vector3 start = transform.position;
            Vector3 end = start + new Vector3(offset.x, 0, offset.z);
            if (OnDragStart != null)
                OnDragStart(start, false);
            transform.position = end;
            if (OnDragUpdate != null)
                OnDragUpdate(start, end, end - start);
            if (OnDragStop != null)
                OnDragStop(end, Vector3.zero);
        }
    }
}
