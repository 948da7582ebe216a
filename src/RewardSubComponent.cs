/*
 * Renders a list of Drops as pooled RewardItemComponents in a GridLayoutGroup and sets the grid
 * height from the row count. MoveRoot plays a staggered move on each active item after the items
 * are shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RewardSubComponent : MonoBehaviour
{
    public RewardItemComponent itemPrefab;
    public GridLayoutGroup grid;

    public UIItemPoolCtrl<RewardItemComponent> poolCtrl = new UIItemPoolCtrl<RewardItemComponent>();

    void Awake()
    {
        itemPrefab.gameObject.SetActive(false);
    }

    public void ClearRewards()
    {
        poolCtrl.Hide();
    }

    public void ShowRewards(List<Drop> drops)
    {
        // Previous items are hidden first so repeated calls do not stack rewards.
        ClearRewards();
        foreach (var drop in drops)
        {
            var item = poolCtrl.GetTaskItem(grid, itemPrefab);
            item.Show();
            item.SetIcon(drop.className, drop.propName, drop.objName, drop.objNum);
        }
        var rectTransform = grid.GetComponent<RectTransform>();
        // Row count uses integer division: 7 drops with constraintCount 4 give (6/4)+1 = 2 rows.
        // With 0 drops, -1/4 truncates to 0, so the height is still one row.
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * (((drops.Count - 1) / grid.constraintCount) + 1));
    }

    /// <summary>
    /// Counts poolCtrl.items, whereas MoveRoot stops at poolCtrl.index.
    /// </summary>
    public int GetItemCount()
    {
        return poolCtrl.items.Count;
    }

    /// <summary>
    /// 奖励展示动效
    /// </summary>
    public void MoveRoot()
    {
        for (int i = 0; i < poolCtrl.index; i++)
        {
            // Each item starts 0.15 later than the previous one, so the fourth item waits 0.45,
            // and each move lasts 0.15.
            poolCtrl.items[i].GetComponent<MoveRoot>().Move(0.15f * i, 0.15f);
        }
    }

}
