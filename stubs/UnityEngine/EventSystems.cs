// Stand-in for Unity's event system (UnityEngine.EventSystems): a tap, as handed to a click handler.
namespace UnityEngine.EventSystems;

public interface IPointerClickHandler
{
    void OnPointerClick(PointerEventData eventData);
}

public class PointerEventData
{
    public RaycastResult pointerCurrentRaycast;
}

public struct RaycastResult
{
    public GameObject gameObject;
}
