/*
 * Shows one chapter's boss copy as a list row and runs its sweep and its paid attempt reset
 * through the server. Init stores the copy model, from which the chapter model and the player's
 * chapter record are looked up again on every access, so Init must run before anything reads them.
 * Both actions send a cloned chapter record with changed counters and refresh the shown count only
 * after the server reports success.
 */
using UnityEngine;
using UnityEngine.UI;
using Grow;
using ProtoBuf;
using Com.Communication;
using System.Collections.Generic;
using MILAREL.UI;

public class ChapterBossCopyItem : UIItemPool
{
    public Text levelLimit;
    public Text num;
    public Text cost;
    public Text resetNum;
    public Text copyName;
    public RewardSubComponent rewardSubComponent;
    public GameObject btn;
    DictChapterCopy.Model copyModel;

    GrowChapter gc
    {
        get
        {

            return GrowFun.Ins.growFullPlayer.GetGrowChapter(chapterModel.id);
        }

    }

    DictChapterChapter.Model chapterModel
    {
        get
        {
            return DictDataManager.Instance.dictChapterChapter.GetModel(copyModel.chapter_id);
        }

    }

    /// <summary>
    /// Runs as the yes/no box callback; false means the player declined and nothing happens.
    /// </summary>
    void OnResetCount (bool bo)
    {
        if (bo)
        {
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.ruby >= gc.modelData.reset_cost_ruby)
            {
                int resetCount = gc.instChapter.battleResetCount;
                // The VIP model caps resets; with a cap of 2, reset counts 0 and 1 pass and 2 is
                // refused.
                if (resetCount < GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_normal_boss_copy)
                {
                    CSSyncInstData data = new CSSyncInstData();
                    // The request carries a deep copy, so the cached record is not changed by
                    // building it; the reset zeroes battleNum there.
                    PBInstChapter ic = Serializer.DeepClone<PBInstChapter>(gc.instChapter);
                    ic.battleResetCount++;
                    ic.battleNum = 0;
                    data.updateInstChapters.Add(ic);
                    GrowNet.AddPlayerPropCount(data, "ruby", -gc.modelData.reset_cost_ruby);
                    GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.reset_normal_boss_count, (obj) =>
                    {
                        if (obj)
                        {
                            // Remaining attempts are max_cout minus battleNum, e.g. 5 - 3 shows 2.
                            num.text = "剩余次数:" + (chapterModel.max_cout - gc.instChapter.battleNum);
                        }
                    }, true);
                }
                else
                {
                    UIBoxManager.Instance.CreatePopMessage("重置次数不足！");
                }
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("灵石不足！");
            }
        }
    }

	// Use this for initialization
	void Start () {

        UGUIEventListener.Get(btn).onClick = go =>
        {
            // Once attempts are used up, the button offers a reset instead of sweeping.
            if (gc.instChapter.battleNum >= chapterModel.max_cout)
            {

                UIBoxManager.Instance.CreatYesAndNoBox("次数不足,是否花费灵石" + chapterModel.reset_cost_ruby + "重置？", OnResetCount);
                return;
            }
           

            if (GrowFun.Ins.growFullPlayer.ruby < copyModel.cost_ruby)
            {
                UIBoxManager.Instance.CreatePopMessage("灵石不足");
                return;
            }

            // Only chapters below unlockedchapterId can be swept; with unlockedchapterId 5,
            // chapter 5 is refused and chapter 4 passes.
            if (int.Parse(chapterModel.id) >=GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.unlockedchapterId)
            {
                UIBoxManager.Instance.CreatePopMessage("还未通关，请先通关");
                return;
            }

          
            // updateData builds the ruby cost into the sweep request and later yields the rewards
            // shown.
            UpdateData updateData = DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(copyModel.id, GrowFun.Ins.growFullPlayer.growSimplePlayer.GetPlayerHeroArrays());
            updateData.AddPlayerPropVal("ruby", -copyModel.cost_ruby);
          
            CSSyncInstData data = updateData.ToNetData();
            PBInstChapter ic = Serializer.DeepClone<PBInstChapter>(gc.instChapter);
            // A sweep counts both as an attempt and as a pass.
            ic.battleNum++;
            ic.battlePassNum++;
            GrowNet.AddPlayerPropCount(data, "boss_copy_count", 1);
            data.updateInstChapters.Add(ic);
            GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.saodang_normal_boss, (obj) =>
            {
                if (obj)
                {
                    FreshUI();
                    List<Drop> awards = updateData.ToDropData();
                    // An empty drop list brings a message instead of the reward page.
                    if (awards.Count > 0)
                    {
                        UIBoxManager.Instance.ShowRewardPage(btn.transform.position, updateData.ToDropData());
                    }
                    else
                    {
                        UIBoxManager.Instance.CreatePopMessage("一无所获");
                    }
                }
            }, true);
        };
	}

    public void FreshUI()
    {
        num.text = "剩余次数:" + (chapterModel.max_cout - gc.instChapter.battleNum);
    }

    public void Init (DictChapterCopy.Model copy)
    {
        copyModel = copy;
        levelLimit.text = "等级要求:" +chapterModel.level_limit;
        cost.text = "扫荡消耗灵石:"+ copy.cost_ruby;
        // Remaining resets are the VIP cap minus battleResetCount; this label is set only here.
        resetNum.text = "剩余重置次数:" + (GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_normal_boss_copy - gc.instChapter.battleResetCount);
        copyName.text = copyModel.name;
        List<Drop> drops = CommonDataUtil.GetMayBeDrops(copyModel);
        rewardSubComponent.ShowRewards(drops);
        FreshUI();
    }

    /// <summary>
    /// Clears only the reward icons; the labels keep their values until the next Init.
    /// </summary>
    public void Clear()
    {
        rewardSubComponent.ClearRewards();
    }
}
