/*
 * Lists one boss copy row for each unlocked chapter in a scene read from the page options,
 * building the rows over several frames in a coroutine. Opening clears earlier rows and restarts
 * the build, and closing stops the build and hides the pooled rows. When a page covering this one
 * is removed, every shown row refreshes its remaining attempt count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Com.Communication;
using Grow;
using MILAREL.UI;

public class ChapterBossCopyPage : UIPage
{
    public ChapterBossCopyItem copyItem;

    public GameObject btnClose;

    public GridLayoutGroup grid;

    string sceneId;

    RunCoroutine _CreateItemsRunCoroutine;

    /// <summary>
    /// Pooled rows are reused across openings, and index counts how many are shown.
    /// </summary>
    public UIItemPoolCtrl<ChapterBossCopyItem> pool = new UIItemPoolCtrl<ChapterBossCopyItem>();

    public override void DoLoad()
    {
        // The template row stays hidden, and the pool clones it for each shown row.
        copyItem.gameObject.SetActive(false);
        UGUIEventListener.Get(btnClose).onClick = go =>
        {
            Close();
        };
    }

    DictChapterScene.Model sceneModel
    {
         get
        {
            return DictDataManager.Instance.dictChapterScene.GetModel(sceneId);
        }
    }



    protected override void DoClose()
    {
        Clear();
    }

    void Clear()
    {
        RunCoroutine.Stop(_CreateItemsRunCoroutine);
        pool.Hide();
    }

    protected override void DoOpen()
    {
        Clear();
        RunCoroutine.Stop(_CreateItemsRunCoroutine);
        _CreateItemsRunCoroutine = RunCoroutine.Run(CreateItems());
    }



    IEnumerator CreateItems( )
    {
        // sceneId is read when the build starts, so each opening uses its current option.
        sceneId = GetOptionValue("sceneId");

        List<DictChapterChapter.Model> models = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByScene(sceneId);
        int count = 0;
        foreach (DictChapterChapter.Model model in models)
        {
            int chpaterId = int.Parse(model.id);
            // Chapters up to and including unlockedchapterId get a row; later ones are skipped.
            if (chpaterId > GrowFun.Ins.growFullPlayer.instPlayer.unlockedchapterId)
            {
                continue;
            }
            List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(model.id);
            // The last copy of a chapter is taken as its boss copy, and a chapter with no copies
            // throws here.
            DictChapterCopy.Model copyModel = copys[copys.Count-1];
            ChapterBossCopyItem go = pool.GetTaskItem(grid, copyItem);
            go.Show();
            go.Init(copyModel);
            count++;
            // Yields one frame per row to spread the build out.
            yield return null;
        }

        // Sizes the grid for the rows actually shown, after the locked chapters are skipped.
        grid.SetGridAdaption(count, false);
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        for (int i = 0; i < pool.index; i++)
        {
            pool.items[i].FreshUI();
        }
    }

   
}
