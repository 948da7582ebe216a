/*
 * Pool of UI rows made from one template. GetTaskItem hands out the next row, reusing one handed
 * out before the last Hide or else copying the template under the grid; rows stay owned by the
 * pool, in items, and Hide hands them all back. index counts the rows handed out since the last
 * Hide, so items[0..index) are the rows in use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIItemPoolCtrl<T> where T : UIItemPool
{
	public List<T> items = new List<T>();
	public int index;

	public T GetTaskItem(GridLayoutGroup grid, T template)
	{
		return GetTaskItem(grid.transform, template);
	}

	public T GetTaskItem(Transform parent, T template)
	{
		T item;
		if (index < items.Count)
		{
			item = items[index];
		}
		else
		{
			item = Object.Instantiate(template);
			item.transform.SetCenterParent(parent);
			items.Add(item);
		}
		index++;
		item.Show();
		return item;
	}

	public void Hide()
	{
		for (int i = 0; i < items.Count; i++)
			items[i].Hide();
		index = 0;
	}
}
