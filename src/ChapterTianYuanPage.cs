/*
 * Lists the tianyuan-type chapters in sorted order as ChpaterTianYuanItem rows drawn from a pool.
 * Rows are hidden on close, and their counts are refreshed when a covering page is removed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Grow;

public class ChapterTianYuanPage : MILAREL.UI.UIPage
{
    public UnityEngine.GameObject btnClose;
    public ChpaterTianYuanItem copyItem;
    public GridLayoutGroup grid;

    public UIItemPoolCtrl<ChpaterTianYuanItem> pool = new UIItemPoolCtrl<ChpaterTianYuanItem>();

    public override void DoLoad()
    {
        copyItem.gameObject.SetActive(false);

        MILAREL.UI.UGUIEventListener.Get(btnClose).onClick = (go) =>
        {
            Close();
        };
    }


    protected override void DoOpen()
    {
        List<DictChapterChapter.Model> dictChapterChapterModels = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.tianyuan);
        // Chapters whose level limit the player already meets always get a row, plus only the
        // first chapter that is still locked; later locked chapters are skipped. Example: at level
        // 30 with limits 10, 20, 40 and 50, rows appear for 10, 20 and 40.
        var once = false;
        foreach (DictChapterChapter.Model item in dictChapterChapterModels)
        {
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.playerLev < item.level_limit)
            {
                if (once == true)
                {
                    continue;
                }
                once = true;
            }
            ChpaterTianYuanItem pataDiffItem = pool.GetTaskItem(grid, copyItem);
            pataDiffItem.Init(item);
        }

        RectTransform gridRect = grid.GetComponent<RectTransform>();
        // Height is taken from pool.index rather than the list length, because skipped chapters
        // get no row.
        gridRect.sizeDelta = new Vector2(0, pool.index * (grid.cellSize.y + grid.spacing.y));
    }

    protected override void DoClose()
    {
        pool.Hide();
    }

    protected override void DoOnCoverPageRemove(MILAREL.UI.UIPage coverPage)
    {
        for (int i = 0; i < pool.index; i++)
        {
            pool.items[i].FreshUI();
        }
    }
}
