/*
 * Base of the pooled rows and cells that UIItemPoolCtrl hands out: showing and hiding is turning
 * the object on and off.
 */
using UnityEngine;

public class UIItemPool : MonoBehaviour, IUIItemPool
{
	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public bool IsShowed()
	{
		return gameObject.activeSelf;
	}
}
