/*
 * Lists every scene that has at least one unlocked normal chapter, each scene once. Scenes appear
 * in the order in which they first occur in the sorted chapter list. The exchange option chooses
 * whether each row shows the exchange button or the quick battle button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Grow;
using MILAREL.UI;
using Com.Communication;
using ProtoBuf;

public class ExchangeNormalScenePage : UIPage {
	public ExchangeNormalSceneItem chapterItem;
	public GridLayoutGroup grid;
    bool exchange;
	UIItemPoolCtrl<ExchangeNormalSceneItem> pool = new UIItemPoolCtrl<ExchangeNormalSceneItem>();

	public override void DoLoad ()
	{
		chapterItem.gameObject.SetActive (false);
	}

	protected override void DoClose ()
	{
		pool.Hide ();
	}

	protected override void DoOpen ()
	{
        exchange = GetBoolOptionValue("exchange", false);
        List<DictChapterChapter.Model> allChaptersByType = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.normal);
        int unlockedId = GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.unlockedchapterId;

        List<string> scenes = new List<string> ();
		foreach (DictChapterChapter.Model model in allChaptersByType) {
            // Chapters with an id above unlockedId are skipped. A scene whose chapters are all
            // locked therefore never appears.
            if (unlockedId < int.Parse(model.id))
            {
                continue;
            }
            // Removes duplicate maps while keeping first-seen order. Chapters 1 and 2 on map X and
            // chapter 3 on map Y give [X, Y].
            if (!scenes.Contains (model.map)) {
				scenes.Add (model.map);
			}
		}

		foreach (var sceneName in scenes) {
			var go = pool.GetTaskItem (grid, chapterItem);
            if (exchange)
            {
                go.btnExchange.SetActive(true);
                go.btnQuickBattle.SetActive(false);
            }
            else
            {
                go.btnExchange.SetActive(false);
                go.btnQuickBattle.SetActive(true);
            }

            DictChapterScene.Model sceneModel = DictDataManager.Instance.dictChapterScene.GetModel(sceneName);
			go.Init (sceneModel);
		}
		var rectTrans = grid.GetComponent<RectTransform> ();
		// One row of height cellSize.y plus spacing.y per scene.
		rectTrans.sizeDelta = new Vector2(0, scenes.Count * (grid.cellSize.y + grid.spacing.y));
	}

}
