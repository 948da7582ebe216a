/*
 * Click and press listener for any UI object: Get(go) finds or adds it, and the pointer events the
 * EventSystem sends to the object reach onClick (with the object) and onPress (true on down, false
 * on up).
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace MILAREL.UI
{
	public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
	{
		public delegate void VoidDelegate(GameObject go);

		public VoidDelegate onClick;
		public Action<bool> onPress;

		public static UGUIEventListener Get(GameObject go)
		{
			return go.AddMissingComponent<UGUIEventListener>();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (onClick != null)
				onClick(gameObject);
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (onPress != null)
				onPress(true);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (onPress != null)
				onPress(false);
		}
	}
}
