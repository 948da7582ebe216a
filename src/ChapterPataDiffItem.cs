/*
 * Drives one list row for a difficulty group. Init loads the group's difficulty entries, the
 * toggle group calls OnSelectDiff, and SetDiff fills the texts and icon for the chosen chapter.
 * The battle and sweep buttons wired in Start check the level, the remaining count and the ruby
 * balance. They then push a cloned chapter record with updated counters to the server through
 * GrowNet and refresh on success. Remaining battles and resets are not kept per chapter:
 * diffCalcuBattleNum and diffCalcuResetNum sum the counters of every chapter in the group, so all
 * difficulties draw from one pool. When battles run out, both buttons offer a paid reset that
 * zeroes the battle count of every chapter in the group.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Grow;
using Com.Communication;
using MILAREL.UI;

public class ChapterPataDiffItem : UIItemPool
{
    public UIToggleGroupComponent toggleGroup;
    public Text levelLimit;
    public Text num;
    public Text cost;
    public Text resetNum;
    public Text dropDetail;
    public Text copyName;
    public CommonModelComponent icon;

    public UnityEngine.GameObject btn;
    public UnityEngine.GameObject saodang;

    /// <summary>
    /// Difficulty entries of the group loaded in Init; each entry's name is used as the chapter id
    /// key when looking up chapter data and player progress.
    /// </summary>
    List<DictChapterPataDiff.Model> pataDiffs;
    /// <summary>
    /// One-based difficulty set by SetDiff; diffModel reads pataDiffs[currentDiff - 1], so it must
    /// be at least 1 before any of the derived properties below are read.
    /// </summary>
    int currentDiff;

    private DictChapterPataDiff.Model diffModel
    {
        // Example: toggle index 1 gives currentDiff 2, which reads pataDiffs[1].
        get { return pataDiffs[currentDiff - 1]; }
    }

    private DictChapterChapter.Model chapterModel
    {
        get { return DictDataManager.Instance.dictChapterChapter.GetModel(diffModel.name); }
    }

    /// <summary>
    /// Player's progress record for the selected chapter, looked up again on every access; its
    /// instChapter holds battleNum, battleResetCount and battlePassNum.
    /// </summary>
    GrowChapter gc
    {
        get { return GrowFun.Ins.growFullPlayer.GetGrowChapter(chapterModel.id); }
    }

    /// <summary>
    /// Callback of the yes/no box shown when battles run out; does nothing unless bo is true.
    /// Checks ruby against the chapter's reset cost and the group's summed reset count against the
    /// VIP limit, showing a pop message if either check fails.
    /// </summary>
    void OnResetCount(bool bo)
    {
        if (bo)
        {
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.ruby >= gc.modelData.reset_cost_ruby)
            {
                if (diffCalcuResetNum < GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_pata_diff_copy)
                {
                    CSSyncInstData syncInstData = new CSSyncInstData();

                    // Works on a protobuf-net deep clone, so the held record keeps its old
                    // counters until the server answers; only the selected chapter's reset count
                    // goes up.
                    PBInstChapter instChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(gc.instChapter);
                    instChapter.battleResetCount++;
                    instChapter.battleNum = 0;
                    syncInstData.updateInstChapters.Add(instChapter);

                    // Every other chapter of the group also gets its battle count zeroed, since
                    // remaining battles are summed over the group; the selected chapter is skipped
                    // because it was already added above.
                    foreach (var item in pataDiffs)
                    {
                        if (item.name != chapterModel.id)
                        {
                            GrowChapter pataChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(item.name);
                            PBInstChapter pataInstChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(pataChapter.instChapter);
                            pataInstChapter.battleNum = 0;
                            syncInstData.updateInstChapters.Add(pataInstChapter);
                        }
                    }

                    // The ruby deduction travels in the same sync message; FreshUI redraws the
                    // counts only when the server reports success.
                    GrowNet.AddPlayerPropCount(syncInstData, "ruby", -gc.modelData.reset_cost_ruby);
                    GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.reset_pata_diff_copy_count, (bool obj) =>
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

    /// <summary>
    /// Checks run in order: player level, then the group battle count (offering a paid reset
    /// instead), then whether the first copy of the chapter may be force-battled.
    /// </summary>
    void OnBattleBtn()
    {
        if (chapterModel.level_limit > GrowFun.Ins.growFullPlayer.playerLev)
        {
            UIBoxManager.Instance.CreatePopMessage(chapterModel.level_limit + "级才能挑战");
            return;
        }

        if (diffCalcuBattleNum >= chapterModel.max_cout)
        {

            UIBoxManager.Instance.CreatYesAndNoBox(string.Format("次数不足,是否花费灵石{0}重置？", chapterModel.reset_cost_ruby), OnResetCount);
            return;
        }

        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        // Only the first copy of the chapter is fought here.
        DictChapterCopy.Model currentCopyModel = copys[0];

        if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(currentCopyModel.id))
        {
            return;
        }

        CSSyncInstData syncInstData = new CSSyncInstData();

        // The battle count is raised and synced before the fight starts; the battle page opens
        // only after the server accepts it.
        PBInstChapter instChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(gc.instChapter);
        instChapter.battleNum++;
        syncInstData.updateInstChapters.Add(instChapter);

        GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.pata_diff_copy_battle, (bool obj) =>
        {
            if (obj)
            {
                StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentCopyModel.id);
                StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
            }
        }, true);
    }
    /// <summary>
    /// The sweep button is shown only after the chapter has been passed at least once (see
    /// SetDiff). It has no level check, charges the summed ruby cost of all copies, and grants
    /// their drops.
    /// </summary>
    void OnSaoDangBtn()
    {
        if (diffCalcuBattleNum >= chapterModel.max_cout)
        {
            UIBoxManager.Instance.CreatYesAndNoBox(string.Format("次数不足,是否花费灵石{0}重置？", chapterModel.reset_cost_ruby), OnResetCount);
            return;
        }

        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        int costModel = 0;

        // Example: two copies costing 10 and 15 ruby give a sweep cost of 25.
        foreach (DictChapterCopy.Model copy in copys)
        {
            costModel += copy.cost_ruby;
        }
        if (GrowFun.Ins.growFullPlayer.ruby < costModel)
        {
            UIBoxManager.Instance.CreatePopMessage("灵石不足");
            return;
        }

        UpdateData updateData = new UpdateData();
        // Drops for each copy are built here on the client by GetCopyUpdateData from the player's
        // hero arrays and merged into one update.
        foreach (DictChapterCopy.Model copy in copys)
        {
            updateData.Add(DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(copy.id, GrowFun.Ins.growFullPlayer.growSimplePlayer.GetPlayerHeroArrays()));//副本掉落物品
        }

        updateData.AddPlayerPropVal("ruby", -costModel);
        CSSyncInstData csd = updateData.ToNetData();

        // A sweep counts as both a battle and a pass, on the selected chapter only.
        PBInstChapter instChapter = ProtoBuf.Serializer.DeepClone<PBInstChapter>(gc.instChapter);
        instChapter.battleNum++;
        instChapter.battlePassNum++;
        csd.updateInstChapters.Add(instChapter);

        GrowNet.PushSyncInstData(csd, GrowNet.CSMessageType.saodang_pata_diff_copy, (bool obj) =>
        {
            if (obj)
            {
                FreshUI();
                // The reward page lists the same drops that were sent to the server in csd.
                List<Drop> drops = updateData.ToDropData();
                UIBoxManager.Instance.CreatRewardPage(drops);
            }
        }, true);
    }

    /// <summary>
    /// Redraws only the two count texts; the page calls this on every row when a page covering it
    /// is removed.
    /// </summary>
    public void FreshUI()
    {
        // Example: max_cout 5 with 2 battles on one difficulty and 1 on another shows 2 remaining
        // on every difficulty.
        num.text = "剩余次数:" + (chapterModel.max_cout - diffCalcuBattleNum);
        resetNum.text = "剩余重置次数:" + (GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_pata_diff_copy - diffCalcuResetNum);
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
    /// Must run before any button press or FreshUI, since every property depends on pataDiffs;
    /// OnSelectDiff is registered as the toggle callback before toggle 0 is opened.
    /// </summary>
    public void Init(DictChapterPataGroup.Model pataGroup)
    {
        pataDiffs = DictDataManager.Instance.dictChapterPataDiff.GetListByGroup(pataGroup.id);
        toggleGroup.DoLoad(OnSelectDiff);
        toggleGroup.OpenWithToggleIndex(0);
    }


    /// <summary>
    /// 难度总次数
    /// </summary>
    private int diffCalcuBattleNum
    {
        get
        {
            int nums = 0;
            foreach (var item in pataDiffs)
            {
                GrowChapter pataChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(item.name);
                nums = nums + pataChapter.instChapter.battleNum;
            }
            return nums;
        }
    }

    /// <summary>
    /// Sums battleResetCount over the group; a reset raises only the selected chapter's count, so
    /// this total covers every reset made in the group.
    /// </summary>
    private int diffCalcuResetNum
    {
        get
        {
            int resetNum = 0;
            foreach (var item in pataDiffs)
            {
                GrowChapter pataChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(item.name);
                resetNum = resetNum + pataChapter.instChapter.battleResetCount;
            }
            return resetNum;
        }
    }

    void SetDiff(int diff)
    {
        // Set first, because chapterModel, gc and both counts all read through currentDiff.
        currentDiff = diff;
        List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        int costModel = 0;

        foreach (DictChapterCopy.Model copy in copys)
        {
            costModel += copy.cost_ruby;
        }

        levelLimit.text = "等级要求:" + chapterModel.level_limit;
        num.text = "剩余次数:" + (chapterModel.max_cout - diffCalcuBattleNum);
        cost.text = "扫荡消耗灵石:" + costModel;
        resetNum.text = "剩余重置次数:" + (GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_pata_diff_copy - diffCalcuResetNum);
        dropDetail.text = "掉落:" + chapterModel.drop;
        copyName.text = chapterModel.name;

        // The sweep button appears only once the selected chapter has at least one pass.
        if (gc.instChapter.battlePassNum > 0)
        {
            saodang.gameObject.SetActive(true);
        }
        else
        {
            saodang.gameObject.SetActive(false);
        }

        // The icon shows the hero of the first enemy of the chapter's first copy.
        List<DictChapterCopy.Model> copySime = DictDataManager.Instance.dictChapterCopy.GetModels(chapterModel.id);
        DictChapterCopy.Model copyModelSime = copySime[0];
        DictChapterEnemy.Model enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModelSime.enemy_id[0]);
        DictHeroHero.Model heroMode = DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id);
        icon.SetOut(heroMode);
    }

    /// <summary>
    /// Maps toggle indexes 0 to 2 to difficulties 1 to 3; any other index leaves the current
    /// difficulty and its texts unchanged.
    /// </summary>
    private void OnSelectDiff(int obj)
    {
        switch (obj)
        {
            case 0:
                SetDiff(1);
                return;
            case 1:
                SetDiff(2);
                return;
            case 2:
                SetDiff(3);
                return;
            default:
                break;
        }
    }
}
