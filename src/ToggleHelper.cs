/*
 * A pooled toggle: the Toggle on the same object reports its changes to toggleCallBack with this
 * helper; SetOn and SetOff switch it (which reports too, when it changes). A tab of a row whose
 * parent carries a ToggleGroup is in that group (turning it on turns the others off).
 */
using System;
using UnityEngine.UI;

public class ToggleHelper : UIItemPool
{
	public Action<ToggleHelper, bool> toggleCallBack;
	Toggle toggle;

	/// <summary>The Toggle, hooked to toggleCallBack and its row's ToggleGroup on first use (Awake, or earlier while the object is inactive).</summary>
	Toggle GetToggle()
	{
		if (toggle == null)
		{
			toggle = gameObject.AddMissingComponent<Toggle>();
			toggle.group = Array.Find(GetComponentsInParent<ToggleGroup>(true), g => g.transform == transform.parent);
			toggle.onValueChanged.AddListener(isOn =>
			{
				if (toggleCallBack != null)
					toggleCallBack(this, isOn);
			});
		}
		return toggle;
	}

	void Awake()
	{
		GetToggle();
	}

	public void SetOn()
	{
		GetToggle().isOn = true;
	}

	public void SetOff()
	{
		GetToggle().isOn = false;
	}
}
