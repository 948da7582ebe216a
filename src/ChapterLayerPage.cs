/*
 * Trial chapter page with one toggle and one ChapterLayerCtrl per trial chapter, built in DoLoad
 * in the same order, so a toggle index is also an index into ctrls. currentIndex tracks which
 * chapter is shown. Battle starts the current copy after level and clear checks, reset rewinds
 * progress and uses a reset, and sweep grants rewards for every copy up to the best progress. Each
 * change is sent as an edited clone of the chapter instance plus player property deltas, and the
 * toggle group refreshes when the server answers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterLayerPage : UIPage
{
    public ChapterLayerMono coinMono;
    public GameObject battleBtn;
    public GameObject resetBtn;
    public GameObject saodangBtn;

    public UIToggleGroupComponent toggleGroupComponent;
    public GameObject togglePrefab;
    public GridLayoutGroup grid;

    /// <summary>
    /// Index into ctrls of the chapter on screen; set by DoOpen and by toggle changes through
    /// ShowSub.
    /// </summary>
    int currentIndex = 0;


    List<ChapterLayerCtrl> ctrls = new List<ChapterLayerCtrl>();

    void OnResetBtn()
    {
        UIBoxManager.Instance.CreatYesAndNoBox("是否重置？重置后下次将重新开始挑战!", OnResetCopyOrder);
    }

    void OnSaodangBtn()
    {
        var gc = ctrls[currentIndex].gc;

        // There is nothing to sweep when current progress already equals the best progress.
        if (ctrls[currentIndex].gc.instChapter.copyOrder == ctrls[currentIndex].gc.instChapter.maxOrder)
        {
            UIBoxManager.Instance.CreatePopMessage("已达到历史最高层,无法扫荡，请重置后再扫荡！");
            return;
        }

        var copysModels = DictDataManager.Instance.dictChapterCopy.GetModels(ctrls[currentIndex].chapterId);
        Grow.UpdateData updateData = new Grow.UpdateData();
        foreach (var copy in copysModels)
        {
            // Collects copies above current progress up to the best: copyOrder 2 and maxOrder 5
            // select orders 3, 4 and 5.
            if (copy.order > ctrls[currentIndex].gc.instChapter.copyOrder && copy.order <= ctrls[currentIndex].gc.instChapter.maxOrder)
            {
                updateData.Add(DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(copy.id, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.GetPlayerHeroArrays()));
            }
        }


        var netData = updateData.ToNetData();
        var inst = ProtoBuf.Serializer.DeepClone(ctrls[currentIndex].gc.instChapter);
        // The sweep moves progress straight to maxOrder and adds one to the trial copy counter.
        inst.copyOrder = inst.maxOrder;
        Grow.GrowNet.AddPlayerPropCount(netData, Grow.GrowEnum.PlayerProp.shilian_copy_count.ToString(), 1);
        netData.updateInstChapters.Add(inst);
        Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.saodang_shilian_copy, (obj) =>
            {
                if (obj)
                {
                    toggleGroupComponent.FreshToggleUI();
                    // The rewards shown come from the update data built before sending, not from
                    // the server reply.
                    UIBoxManager.Instance.ShowRewardPage(saodangBtn.transform.position, updateData.ToDropData());
                }
            });
    }

    public override void DoLoad()
    {
        UGUIEventListener.Get(saodangBtn).onClick += (go) =>
        {
            UIBoxManager.Instance.CreatYesAndNoBox("是否扫荡到历史最高进度？", (bo) =>
            {
                if (bo)
                {
                    OnSaodangBtn();
                }
            });
        };

        UGUIEventListener.Get(resetBtn).onClick += (go) =>
        {
            OnResetBtn();
        };

        UGUIEventListener.Get(battleBtn).onClick += (go) =>
        {
            //判断等级
            if (ctrls[currentIndex].modelData.level_limit > Grow.GrowFun.Ins.growFullPlayer.playerLev)
            {
                UIBoxManager.Instance.CreatePopMessage(ctrls[currentIndex].modelData.level_limit + "级才能进行该试炼");
                return;
            }
            var gc = ctrls[currentIndex].gc;

            if (ctrls[currentIndex].pataDone)
            {
                UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "已通关，是否重置？", OnResetCopyOrder);
                return;
            }

            if (gc.modelData.level_limit > Grow.GrowFun.Ins.growFullPlayer.playerLev)
            {
                UIBoxManager.Instance.CreatePopMessage(gc.modelData.level_limit + "级才能挑战");
                return;
            }

            if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(ctrls[currentIndex].currentCopyModel.id))
            {
                return;
            }

            Grow.NetBattleUtil.StartShiLianBattle(ctrls[currentIndex].currentCopyModel);
        };

        var models = DictDataManager.Instance.dictChapterChapter.GetSortShiLianChapters();
        foreach (var model in models)
        {
            var obj = GameObject.Instantiate(togglePrefab);
            UnityTools.SetCenterParent(obj.transform, grid.transform);
            obj.gameObject.SetActive(true);
            obj.GetComponentInChildren<Text>().text = model.name;

            ctrls.Add(new ChapterLayerCtrl(model.id, coinMono));
        }

        // Hands the toggle group OnValueChanged, which routes each selection to ShowSub.
        toggleGroupComponent.DoLoad(OnValueChanged);
    }

    protected override void DoOpen()
    {
        string index = GetOptionValue("openType");
        int indexInt = 0;
        if (string.IsNullOrEmpty(index))
        {
            indexInt = 0;
        }
        else
        {
            // The openType option is parsed as the toggle index: an empty value means the first
            // chapter, and a non-numeric one makes int.Parse throw.
            indexInt = int.Parse(index);
        }
        currentIndex = (indexInt);
        toggleGroupComponent.OpenWithToggleIndex(indexInt);
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        // Refreshes through the toggle group when a page covering this one closes.
        toggleGroupComponent.FreshToggleUI();
    }

    /// <summary>
    /// Switches the current chapter and redraws the shared panel from its controller.
    /// </summary>
    public void ShowSub(int index)
    {
        currentIndex = (index);
        ctrls[index].FreshUI();
    }

    void OnValueChanged(int index)
    {
        ShowSub(index);
    }

    void OnResetCopyOrder(bool bo)
    {
        if (bo)
        {
            var gc = ctrls[currentIndex].gc;
            if (gc.instChapter.battleNum >= gc.modelData.max_cout)
            {
                // When no resets are left, offers to buy more for the chapter's reset_cost_ruby
                // instead of resetting.
                UIBoxManager.Instance.CreatYesAndNoBox("重置次数不足,是否花费灵石" + gc.modelData.reset_cost_ruby + "购买重置次数？", OnResetCount);
                return;
            }

            Com.Communication.CSSyncInstData netData = new Com.Communication.CSSyncInstData();

            // The reset edits a deep clone, setting progress back to copy 0 and counting one more
            // reset; the live instChapter is not changed here.
            Com.Communication.PBInstChapter inst = ProtoBuf.Serializer.DeepClone(gc.instChapter);
            inst.copyOrder = 0;
            inst.battleNum++;
            netData.updateInstChapters.Add(inst);

            Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.reset_shilian_copy_order_count, (obj) =>
            {
                if (obj)
                {
                    toggleGroupComponent.FreshToggleUI();
                }
            });
        }
    }

    void OnResetCount(bool bo)
    {
        if (bo)
        {
            var gc = ctrls[currentIndex].gc;
            if (Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.ruby >= gc.modelData.reset_cost_ruby)
            {
                // Purchases are capped by the VIP model's reset_shilian_count: with a cap of 2,
                // counts 0 and 1 may buy and 2 may not.
                int resetCount = gc.instChapter.battleResetCount;
                if (resetCount < Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.reset_shilian_count)
                {
                    Com.Communication.CSSyncInstData netData = new Com.Communication.CSSyncInstData();
                    Com.Communication.PBInstChapter inst = ProtoBuf.Serializer.DeepClone(gc.instChapter);
                    inst.battleResetCount++;
                    // Buying sets battleNum back to 0, restoring the full max_cout resets, and
                    // records one more purchase.
                    inst.battleNum = 0;
                    netData.updateInstChapters.Add(inst);
                    // Charges the ruby cost as a negative property delta: a cost of 50 with 120
                    // rubies passes the check above and sends -50.
                    Grow.GrowNet.AddPlayerPropCount(netData, Grow.GrowEnum.PlayerProp.ruby.ToString(), -gc.modelData.reset_cost_ruby);
                    Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.reset_shilian_copy_count, (obj) =>
                    {
                        if (obj)
                        {
                            toggleGroupComponent.FreshToggleUI();
                        }
                    });
                }
                else
                {
                    UIBoxManager.Instance.CreatePopMessage("已经达到本日上限,无法继续购买重置次数！");
                }
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("灵石不足！");
            }
        }
    }
}
