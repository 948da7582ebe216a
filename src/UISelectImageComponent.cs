/*
 * Swaps a target Image between a normal and a pressed sprite: pressed while the pointer is down,
 * normal again on release or click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISelectImageComponent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public Image target;

    public Sprite normal;

    public Sprite pressed;

    void Start()
    {
        // Begins in the normal sprite so the image looks unpressed before any pointer event.
        target.sprite = normal;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        target.sprite = pressed;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        target.sprite = normal;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        target.sprite = normal;
    }
}
