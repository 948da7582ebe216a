/*
 * Drives one row for a single tianyuan chapter. Init stores the chapter, fills the texts and sweep
 * cost, shows the sweep button only once the chapter has been passed, and lists the first copy's
 * possible drops. Unlike the difficulty rows, battle and reset counts here belong to this chapter
 * alone, with the reset limit taken from the VIP field reset_tianyuan_boss_copy. After the level,
 * count and force-battle checks, a battle is handed off to NetBattleUtil. Sweep and paid reset
 * push a cloned chapter record with updated counters through GrowNet and redraw the counts on
 * success.
 */
using System.Collections.Generic;
using Grow;
using MILAREL.UI;
using UnityEngine.UI;

public class ChpaterTianYuanItem : UIItemPool
{
    public Text levelLimit;
    public Text num;
    public Text cost;
    public Text resetNum;
    public Text copyName;
    public RewardSubComponent rewardSubComponent;

    public UnityEngine.GameObject btn;
    public UnityEngine.GameObject saodang;

    /// <summary>
    /// Set by Init; every other member reads it, so Init must run first.
    /// </summary>
    DictChapterChapter.Model chapterModel;

    GrowChapter gc
    {
        get { return GrowFun.Ins.growFullPlayer.GetGrowChapter(chapterModel.id); }
    }

    /// <summary>
    /// Runs when the yes/no box is answered and acts only when bo is true. It checks ruby, then
    /// this chapter's own reset count, before pushing a clone with the reset count raised by one,
    /// battleNum set to 0, and the ruby deduction.
    /// </summary>
    void OnResetCount(bool bo)
    {
        if (bo)
        {
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.ruby >= gc.modelData.reset_cost_ruby)
            {
                int tempResetTimes = gc.instChapter.battleResetCount;
                if (tempResetTimes < GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_tianyuan_boss_copy)
                {
                    Com.Communication.CSSyncInstData syncInstData = new Com.Communication.CSSyncInstData();

                    Com.Communication.PBInstChapter instChapter = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstChapter>(gc.instChapter);
                    instChapter.battleResetCount++;
                    instChapter.battleNum = 0;
                    syncInstData.updateInstChapters.Add(instChapter);


                    GrowNet.AddPlayerPropCount(syncInstData, "ruby", -gc.modelData.reset_cost_ruby);
                    GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.reset_tianyuan_copy_count, (bool obj) =>
                    {
                        if (obj)
                        {
                            FreshUI();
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

    void OnBattleBtn()
    {
        if (chapterModel.level_limit > GrowFun.Ins.growFullPlayer.playerLev)
        {
            UIBoxManager.Instance.CreatePopMessage(chapterModel.level_limit+"级才能挑战");
            return;
        }

        // Counts only this chapter's battles; when none remain, a paid reset is offered instead.
        if (gc.instChapter.battleNum >= chapterModel.max_cout)
        {
            UIBoxManager.Instance.CreatYesAndNoBox(string.Format("次数不足,是否花费灵石{0}重置？", chapterModel.reset_cost_ruby), OnResetCount);
            return;
        }
        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        DictChapterCopy.Model currentCopyModel = copys[0];

        if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(currentCopyModel.id))
        {
            return;
        }

        // No counter is synced here, unlike the battle button of the difficulty rows.
        NetBattleUtil.StartTianyuanBattle(chapterModel);
    }
    /// <summary>
    /// Follows the same flow as the difficulty row's sweep, but is limited by this chapter's battle
    /// count and sent as saodang_tianyuan_copy.
    /// </summary>
    void OnSaoDangBtn()
    {
        if (gc.instChapter.battleNum >= chapterModel.max_cout)
        {
            UIBoxManager.Instance.CreatYesAndNoBox(string.Format("次数不足,是否花费灵石{0}重置？", chapterModel.reset_cost_ruby), OnResetCount);
            return;
        }

        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        int costModel = 0;

        foreach (DictChapterCopy.Model copy in copys)
        {
            costModel += copy.cost_ruby;
        }
        // Example: copies costing 5 and 8 ruby need a balance of at least 13.
        if (GrowFun.Ins.growFullPlayer.ruby < costModel)
        {
            UIBoxManager.Instance.CreatePopMessage("灵石不足");
            return;
        }

        UpdateData updateData = new UpdateData();
        foreach (DictChapterCopy.Model copy in copys)
        {
            updateData.Add(DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(copy.id, GrowFun.Ins.growFullPlayer.growSimplePlayer.GetPlayerHeroArrays()));//副本掉落物品
        }

        updateData.AddPlayerPropVal("ruby", -costModel);
        Com.Communication.CSSyncInstData csd = updateData.ToNetData();

        // A clone keeps the held record unchanged until the server answers; the sweep adds one
        // battle and one pass.
        Com.Communication.PBInstChapter instChapter = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstChapter>(gc.instChapter);
        instChapter.battleNum++;
        instChapter.battlePassNum++;
        csd.updateInstChapters.Add(instChapter);

        GrowNet.PushSyncInstData(csd, GrowNet.CSMessageType.saodang_tianyuan_copy, (bool obj) =>
        {
            if (obj)
            {
                FreshUI();
                // The reward page shows the drops built locally before the sync.
                List<Drop> drops = updateData.ToDropData();
                UIBoxManager.Instance.CreatRewardPage(drops);
            }
        }, true);
    }

    void Start()
    {
        UGUIEventListener.Get(btn).onClick = (go) =>
        {
            OnBattleBtn();
        };
        UGUIEventListener.Get(saodang).onClick = (go) =>
        {
            OnSaoDangBtn();
        };
    }

    /// <summary>
    /// Redraws only the two counts; the page calls this when a covering page is removed.
    /// </summary>
    public void FreshUI()
    {
        num.text = "剩余次数:" + (chapterModel.max_cout - gc.instChapter.battleNum);
        // Example: a VIP limit of 3 with 1 reset used shows 2 remaining.
        resetNum.text = "剩余重置次数:" + (GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_tianyuan_boss_copy - gc.instChapter.battleResetCount);
    }

    public void Init(DictChapterChapter.Model chapter)
    {
        chapterModel = chapter;

        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        int costModel = 0;

        foreach (DictChapterCopy.Model copy in copys)
        {
            costModel += copy.cost_ruby;
        }

        levelLimit.text = "等级要求:" + chapter.level_limit;
        num.text = "剩余次数:" + (chapter.max_cout - gc.instChapter.battleNum);
        cost.text = "扫荡消耗灵石:" + costModel;
        resetNum.text = "剩余重置次数:" + (GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_tianyuan_boss_copy - gc.instChapter.battleResetCount);
        copyName.text = chapter.name;
        if (gc.instChapter.battlePassNum > 0)
        {
            saodang.gameObject.SetActive(true);
        }
        else
        {
            saodang.gameObject.SetActive(false);
        }

        List<DictChapterCopy.Model> temp = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        DictChapterCopy.Model model = temp[0];

        // Only the first copy's possible drops are displayed.
        List <Drop > dropDatas = CommonDataUtil.GetMayBeDrops(model);

        rewardSubComponent.ShowRewards(dropDatas);
    }

    /// <summary>
    /// Empties the reward list filled by Init.
    /// </summary>
    public void Clear()
    {
        rewardSubComponent.ClearRewards();
    }
}
