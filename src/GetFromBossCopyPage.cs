/*
 * Shows where an item can be obtained. DoOpen turns the classId, propId and objId options into a
 * drop name with CommonDataUtil.DropToDictName. It then walks the sorted normal chapters and adds
 * a ChapterBossCopyItem for the last copy of each unlocked chapter whose drop contains that name.
 * When a page covering this one is removed, the items in use are refreshed. On close each item is
 * cleared and the pool is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using ProtoBuf;
using Grow;
using MILAREL.UI;

public class GetFromBossCopyPage : UIPage {
	public ChapterBossCopyItem copyItem;
	public GameObject btnClose;
	public GridLayoutGroup grid;

    string classId;
    string objId;
    string propId;

    UIItemPoolCtrl<ChapterBossCopyItem> pool = new UIItemPoolCtrl<ChapterBossCopyItem>();

    public override void DoLoad ()
	{
		copyItem.gameObject.SetActive (false);
	}

	protected override void DoOpen ()
	{
		classId = GetOptionValue ("classId");
		propId = GetOptionValue ("propId");
        objId = GetOptionValue("objId");

        List<DictChapterChapter.Model> allChaptersByType = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.normal);

        string dropDictName = CommonDataUtil.DropToDictName(classId, propId, objId);
        int count = 0;
        foreach (var chapter in allChaptersByType)
        {
            var chpaterId = int.Parse(chapter.id);
            if (chpaterId > GrowFun.Ins.growFullPlayer.instPlayer.unlockedchapterId)
            {
                // Stops at the first chapter whose id is above the unlocked id. Later chapters are
                // not examined, so the result relies on the list being in ascending id order.
                break;
            }

            if (chapter.drop.Contains(dropDictName))
            {
                List<DictChapterCopy.Model> chaperCopy = DictDataManager.Instance.dictChapterCopy.GetModels(chapter.id);
                ///掉落所在的关卡 这里只显示最后一关
                DictChapterCopy.Model model = chaperCopy[chaperCopy.Count - 1];
                var go = pool.GetTaskItem(grid, copyItem);
                go.Init(model);
                count++;
            }
        }
        // Passes the number of items added so the grid can size itself to them.
        grid.SetGridAdaption(count, false);
	}

    /// <summary>
    /// Refreshes only the first pool.index items, which are the ones taken from the pool during
    /// this open.
    /// </summary>
    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        for (int i = 0; i < pool.index; i++)
        {
            pool.items[i].FreshUI();
        }
    }

	protected override void DoClose ()
	{
        foreach(var item in pool.items)
        {
            item.Clear();
        }
        pool.Hide ();
	}

}
