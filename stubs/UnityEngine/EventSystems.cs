// Stand-in for Unity's engine API (UnityEngine.EventSystems): the click interface the host calls when a 3D object is tapped.
// Not Unity: written from the callers in src/.
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
