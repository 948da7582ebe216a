/*
 * Pointer handler for a pooled slot that reports drag, drop, press and release to optional
 * callbacks. A press can be held back by dropFocusDuration. In that case a realtime coroutine
 * waits, and the press callback fires only if no drag, drop or release has cleared the focus flag
 * in the meantime. Drag and press positions are turned into UI coordinates centered on the screen.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using MILAREL.UI;


public class DragAndDropComponent : UIItemPool ,IDropHandler,IDragHandler,IPointerDownHandler,IPointerUpHandler
{
    public Action<DragAndDropComponent> onDrop;
    public Action<DragAndDropComponent, Vector2> onDrag;
    public Action<DragAndDropComponent, Vector2> onPointerDown;
    public Action<DragAndDropComponent> onPointerUp;
    /// <summary>
    /// Zero or less reports presses at once; a value above zero is a hold time in unscaled seconds.
    /// </summary>
    public float dropFocusDuration = 0;
    bool dropFocusing = false;
    RunCoroutine _pointCor;
    public void OnDrop(PointerEventData eventData)
    {
        RunCoroutine.Stop(_pointCor);
        _pointCor = null;
        dropFocusing = false;
        if (onDrop!=null)
        {
            onDrop(this);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        RunCoroutine.Stop(_pointCor);
        _pointCor = null;
        dropFocusing = false;
        if (onDrag!=null)
        {
            // Maps pixels to UI units with the origin at the screen center: on a screen 1080 wide
            // with a UI width of 1920, x 1080 gives (1 - 0.5) * 1920 = 960.
            float x = (eventData.position.x / Screen.width-0.5f)* UIManager.Instance.GetUIWidth();
            float y = (eventData.position.y / Screen.height-0.5f) * UIManager.Instance.GetUIHeight();
            onDrag(this,new Vector2(x,y));
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        dropFocusing = true;
        if (dropFocusDuration > 0)
        {
            _pointCor=RunCoroutine.Run(_OnPointerDown(dropFocusDuration, eventData));
        }
        else
        {
            OnPointerDown1(eventData);
        }
        
    }

    IEnumerator _OnPointerDown(float dropFocusDuration,PointerEventData eventData)
    {
        // The realtime wait ignores time scale, so the hold also works while the game is paused.
        yield return new WaitForSecondsRealtime(dropFocusDuration);
        if (dropFocusing)
        {
            OnPointerDown1(eventData);
        }
    }

    void OnPointerDown1(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            float x = (eventData.position.x / Screen.width - 0.5f) * UIManager.Instance.GetUIWidth();
            float y = (eventData.position.y / Screen.height - 0.5f) * UIManager.Instance.GetUIHeight();
            onPointerDown(this, new Vector2(x,y));
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        RunCoroutine.Stop(_pointCor);
        _pointCor = null;
        dropFocusing = false; 
        if (onPointerUp!=null)
        {
            onPointerUp(this);
        }
    }
}
