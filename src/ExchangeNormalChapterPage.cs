/*
 * Lists the unlocked chapters of one scene. Items are created one per frame by a coroutine. DoOpen
 * reads nothing itself: it stops any running coroutine and starts CreateItems, which reads sceneId
 * and adds a pooled item for each chapter whose id is at or below unlockedchapterId. When all
 * items are added, it sizes the grid. Clear, called on open and on close, stops the coroutine
 * first, so items from an earlier open are not still being added to a hidden pool.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Grow;
using MILAREL.UI;
using Com.Communication;
using ProtoBuf;

public class ExchangeNormalChapterPage : UIPage {
	public ExchangeNormalChapterItem chapterItem;
	public GridLayoutGroup grid;
    private string sceneId;

    public UIItemPoolCtrl<ExchangeNormalChapterItem> pool = new UIItemPoolCtrl<ExchangeNormalChapterItem>();

    public override void DoLoad ()
	{
		chapterItem.gameObject.SetActive (false);
	}

    DictChapterScene.Model sceneModel
    {
        get
        {
            return DictDataManager.Instance.dictChapterScene.GetModel(sceneId);
        }
    }

	protected override void DoClose ()
	{
		Clear ();
	}

	void Clear(){
        RunCoroutine.Stop(_CreateItemsRunCoroutine);
        pool.Hide();
	}

	protected override void DoOpen ()
	{
		Clear ();

		RunCoroutine.Stop (_CreateItemsRunCoroutine);
        _CreateItemsRunCoroutine = RunCoroutine.Run(CreateItems());
    }

    /// <summary>
    /// Handle to the running CreateItems coroutine, kept so Clear and DoOpen can stop it.
    /// </summary>
    RunCoroutine _CreateItemsRunCoroutine;

    IEnumerator CreateItems()
    {
        sceneId = GetOptionValue("sceneId");
        List<DictChapterChapter.Model> models = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByScene(sceneId);
        int unlockCount = 0;
        foreach (var model in models)
        {
            int chpaterId = int.Parse(model.id);
            if (chpaterId > GrowFun.Ins.growFullPlayer.instPlayer.unlockedchapterId)
            {
                // Locked chapters are skipped rather than ending the loop, so this does not depend
                // on the chapter order.
                continue;
            }
            unlockCount++;
            var go = pool.GetTaskItem(grid, chapterItem);
            go.Show();
            go.Init(model);
            // Yielding after each item spreads the creation over frames. The grid is only sized
            // after the last one.
            yield return null;
        }
        var rectTrans = grid.GetComponent<RectTransform>();
        // Height is one row per unlocked chapter. For example, 3 chapters with cellSize.y 100 and
        // spacing.y 10 gives 330.
        rectTrans.sizeDelta = new Vector2(0, unlockCount * (grid.cellSize.y + grid.spacing.y));
    }
}
