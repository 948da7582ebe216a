/*
 * Lists one ChapterPataDiffItem for each difficulty group active on the current server weekday.
 * Rows are drawn from a pool cloned from a hidden template and are hidden on close. When a page on
 * top of this one is removed, every row that was given out refreshes its counts.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Grow;

public class ChapterPataDiffPage : MILAREL.UI.UIPage
{
    public UnityEngine.GameObject btnClose;
    public ChapterPataDiffItem copyItem;
    public GridLayoutGroup grid;

    UIItemPoolCtrl<ChapterPataDiffItem> pool = new UIItemPoolCtrl<ChapterPataDiffItem>();

    public override void DoLoad()
    {
        copyItem.gameObject.SetActive(false);

        MILAREL.UI.UGUIEventListener.Get(btnClose).onClick = (go) =>
        {
            Close();
        };
    }

    protected override void DoClose()
    {
        pool.Hide();
    }

    protected override void DoOpen()
    {
        // DayOfWeek cast to int gives 0 for Sunday through 6 for Saturday.
        List<DictChapterPataGroup.Model> pataGroup = DictDataManager.Instance.dictChapterPataGroup.GetListByDays((int)ServerTimerTool.CurrentTime.DayOfWeek);

        foreach (var item in pataGroup)
        {
            ChapterPataDiffItem pataDiffItem =pool.GetTaskItem(grid, copyItem);
            pataDiffItem.Init(item);
        }

        RectTransform gridRect = grid.GetComponent<RectTransform>();
        // Example: 3 groups with cell height 100 and spacing 10 give a content height of 330.
        gridRect.sizeDelta = new Vector2(0, pataGroup.Count * (grid.cellSize.y + grid.spacing.y));
    }

    protected override void DoOnCoverPageRemove(MILAREL.UI.UIPage coverPage)
    {
       
        for (int i = 0; i < pool.index; i++)
        {
          pool.items[i].FreshUI();
        }
    }
}
