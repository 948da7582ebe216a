/*
 * GuideButtonHelper passes pointer click, drag and down events on a GameObject to one-shot
 * callbacks. GuideHandTip switches its skip object on or off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace MILAREL.UI
{
public class GuideButtonHelper : MonoBehaviour,IPointerClickHandler,IDragHandler,IPointerDownHandler, IPointerUpHandler
{
    public System.Action<PointerEventData> onClickEvent;
    public System.Action<PointerEventData> onDragEvent;
    public System.Action<PointerEventData> onPressEvent;

    public void OnPointerClick(PointerEventData eventData)
    {
        MILARELDebug.Log("Guide OnPointerClick " + gameObject);
        if (onClickEvent != null)
        {
            // The callback is copied and cleared before it is invoked. Each assignment therefore
            // fires at most once, and a handler that registers again during the call is not wiped.
            Action<PointerEventData> temp = onClickEvent;
            onClickEvent = null;
            temp(eventData);
        }
    } 

    public void OnDrag(PointerEventData eventData)
    {
        MILARELDebug.Log("Guide OnDrag " + gameObject);
        if (onDragEvent != null)
        {
            Action<PointerEventData> temp = onDragEvent;
            onDragEvent = null;
            temp(eventData);
        }
    }

    /// <summary>
    /// Reuses an existing helper if there is one. Repeated calls return the same component and
    /// never add a second one.
    /// </summary>
    public static GuideButtonHelper AddBehaviour(GameObject obj)
    {
        GuideButtonHelper helper = obj.GetComponent<GuideButtonHelper>();
        if (helper == null)
        {
            helper = obj.AddComponent<GuideButtonHelper>();
        }
        return helper;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MILARELDebug.Log("Guide OnPointerDown " + gameObject);
        if (onPressEvent != null)
        {
            Action<PointerEventData> temp = onPressEvent;
            onPressEvent = null;
            temp(eventData);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }
}
public class GuideHandTip : MonoBehaviour
{
    public GameObject skipObj;
    public void ShowSkipObj(bool isShow)
    {
        skipObj.SetActive(isShow);
    }
}
}
