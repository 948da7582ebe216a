/*
 * Lets the player drag a UI element sideways. Its x stays within plus or minus maxMoveSize, and
 * its y is pinned at 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MapItem : MonoBehaviour,IDragHandler {

    public RectTransform rectTran;
    public int maxMoveSize = 450;

    void Start() {
        rectTran = GetComponent<RectTransform>();
    }


    public void OnDrag(PointerEventData eventData) {
        float localx = rectTran.anchoredPosition.x + eventData.delta.x;
        // For example, x at 440 dragged by +20 gives 460, which is clamped to 450.
        localx = Mathf.Clamp(localx, -maxMoveSize, maxMoveSize);
        rectTran.anchoredPosition = new Vector2(localx, 0);
    }
}
