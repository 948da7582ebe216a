/*
 * A row of tabs. The toggles are those under this object (in order); turning one on, by hand or
 * through OpenWithToggleIndex, turns the others off, makes it the current tab and calls the page's
 * onIndexChanged with its index. FreshToggleUI calls it again for the current tab. A tab's RedTipBtn is its red dot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIToggleGroupComponent : MonoBehaviour
{
	readonly List<Toggle> toggles = new List<Toggle>();
	Action<int> onIndexChanged;
	int currentIndex;

	public void DoLoad(Action<int> onIndexChanged)
	{
		this.onIndexChanged = onIndexChanged;
		toggles.Clear();
		GetComponentsInChildren(true, toggles);
		for (int i = 0; i < toggles.Count; i++)
		{
			int index = i;
			toggles[i].onValueChanged.AddListener(isOn =>
			{
				if (index == currentIndex)
					toggles[index].SetIsOnWithoutNotify(true);   // the current tab stays on until another is chosen
				else if (isOn)
					OpenWithToggleIndex(index);
			});
		}
	}

	/// <summary>Makes tab index current (its toggle on, the others off) and shows it.</summary>
	public void OpenWithToggleIndex(int index)
	{
		currentIndex = index;
		for (int i = 0; i < toggles.Count; i++)
			toggles[i].SetIsOnWithoutNotify(i == index);
		FreshToggleUI();
	}

	public void FreshToggleUI()
	{
		if (onIndexChanged != null)
			onIndexChanged(currentIndex);
	}

	public int GetCurrentToggleIndex()
	{
		return currentIndex;
	}

	public RedTipBtn GetRedTipByIndex(int index)
	{
		return index < toggles.Count ? toggles[index].GetComponent<RedTipBtn>() : null;
	}
}
