/*
 * A drop target outside the formation slots. When a DropHeroItem is dropped on it, its heroId is
 * passed to onCancle, which SetFormationPage uses to clear that hero's slot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class SetHeroEmptyCtrl : MonoBehaviour, IDropHandler
{
    public Action<string> onCancle;

    public void OnDrop(PointerEventData eventData)
    {
        // pointerDrag is the dragged object; GetComponent returns null when it carries no
        // DropHeroItem, so such drops are ignored.
        var item = eventData.pointerDrag.GetComponent<DropHeroItem>();
        if (item != null && onCancle != null)
        {
            onCancle(item.heroId);
        }
    }
}
