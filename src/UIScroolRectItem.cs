/*
 * Base of the rows of a scrolling list: a pooled row that hears its own click through OnClick.
 */
using UnityEngine.EventSystems;

public class UIScroolRectItem : UIItemPool, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
	}

	protected virtual void OnClick()
	{
	}
}
