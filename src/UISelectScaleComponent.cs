/*
 * Shrinks a target Transform while the pointer is held down and restores its normal scale on
 * release or click; the default pressed scale is 0.9.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UISelectScaleComponent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public Transform target;
    public Vector3 normal = Vector3.one;
    public Vector3 press = Vector3.one*0.9f;
    private void Awake()
    {
        // Awake runs before any pointer event, so an unset target falls back to this object's own
        // transform.
        if (target == null)
            target = this.transform;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        target.localScale = press;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        target.localScale = normal;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        target.localScale = normal;
    }
}
