/*
 * Runs the world boss panel: a pooled list of boss copies from the first world-boss chapter, a
 * detail view of the selected copy, the challenge counter and buying extra challenges. FreshUI
 * rebuilds the list, resets the selection to the first entry and fills the details. OnClick moves
 * the selection, and OnBattle and OnBuyCount act on the selected copy and the player's counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using MILAREL.UI;
using DG.Tweening;
using Grow;
using Com.Communication;

public class WorldBossSubCtrl : MonoBehaviour
{
    /// <summary>
    /// 物品池
    /// </summary>
    public UIItemPoolCtrl<WorldBossItem> pool = new UIItemPoolCtrl<WorldBossItem>();

    /// <summary>
    /// model
    /// </summary>
    public CommonModelComponent commondComponent;

    /// <summary>
    /// 已通关
    /// </summary>
    public GameObject hadPass;

    /// <summary>
    /// 前往
    /// </summary>
    public GameObject advanceBtn;

    #region componnent

    public WorldBossItem itemPrefab;

    public GridLayoutGroup grid;

    /// <summary>
    /// 名字
    /// </summary>
    public Text bossName;

    /// <summary>
    /// 血量
    /// </summary>
    public Text bossHp;

    /// <summary>
    /// 描述
    /// </summary>
    public Text bossDetail;

    /// <summary>
    /// 奖励
    /// </summary>
    public RewardSubComponent rewardSubComponent;

    /// <summary>
    /// 挑战次数
    /// </summary>
    public Text battleCount;

    /// <summary>
    /// 已购买次数
    /// </summary>
    public Text buyBattleCount;

    /// <summary>
    /// 购买次数
    /// </summary>
    public GameObject buyCountBtn;

    /// <summary>
    /// 副本介绍
    /// </summary>
    public Text gameDesc;
    #endregion

    #region private value

    /// <summary>
    /// Index into pool.items of the selected copy; it matches the index each WorldBossItem received
    /// in FreshUI.
    /// </summary>
    private int selectIndex;

    #endregion
    #region private method

    private void Awake()
    {
        UGUIEventListener.Get(buyCountBtn).onClick = OnBuyCount;
        UGUIEventListener.Get(advanceBtn).onClick = OnBattle;
        itemPrefab.gameObject.SetActive(false);
    }

    private void OnBattle(GameObject go)
    {
        // The first chapter of the sorted world-boss list is the one chapter this class reads
        // everywhere.
        List<DictChapterChapter.Model> sortedChapterList = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.world_boss);
        GrowChapter kChapter = Grow.GrowFun.Ins.growFullPlayer.GetGrowChapter(sortedChapterList[0].id);
        DictChapterCopy.Model copyModel = DictDataManager.Instance.dictChapterCopy.GetModel(pool.items[selectIndex].copyId);
        DictChapterEnemy.Model enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModel.enemy_id[0]);
        // The selected copy's first enemy must not outlevel the player: a level-40 boss against a
        // level-35 player shows a message and stops.
        if (enemyModel.level > Grow.GrowFun.Ins.growFullPlayer.playerLev)
        {
            UIBoxManager.Instance.CreatePopMessage(enemyModel.level + "级才能挑战");
            return;
        }
        // mijingManager decides whether the copy can be entered now; on refusal this method
        // returns without a message of its own.
        if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(pool.items[selectIndex].copyId))
        {
            return;
        }
        NetBattleUtil.StartWorldBossBattle(sortedChapterList[0], pool.items[selectIndex].copyId);
    }

    private void OnBuyCount(GameObject go)
    {
        int maxBuyConfigCount = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.buy_world_boss_count;
        // The VIP model limits purchases; once the bought count reaches that limit, e.g. 3 of 3, a
        // ruby purchase box is shown instead.
        if (maxBuyConfigCount <= Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count)
        {
            UIBoxManager.Instance.CreatYesAndNoBoxBuyRuby("购买次数达到上限，提升捐献等级来提升购买次数？");
            return;
        }
        UIBoxManager.Instance.CreatYesAndNoBox("是否花费灵石" + GrowFun.worldBossBuyCountRuby + "购买挑战次数", OnCostBuyCount);
    }

    private void OnCostBuyCount(bool go)
    {
        if (go)
        {
            // Runs only after the player confirms; with less ruby than the price, a ruby purchase
            // box appears instead.
            if (Grow.GrowFun.Ins.growFullPlayer.ruby < GrowFun.worldBossBuyCountRuby)
            {
                UIBoxManager.Instance.CreatYesAndNoBoxBuyRuby("灵石不足，是否前往捐献？");
                return;
            }
            // One sync message subtracts the price from ruby and adds one purchase. The labels
            // update only if the push reports success.
            CSSyncInstData syncData = new CSSyncInstData();
            GrowNet.AddPlayerPropCount(syncData, "ruby", -(long)GrowFun.worldBossBuyCountRuby);
            GrowNet.AddPlayerPropCount(syncData, "world_boss_buy_count", 1);
            GrowNet.PushSyncInstData(syncData, GrowNet.CSMessageType.worldboss_buy_count, (bool obj) =>
            {
                if (obj)
                {
                    buyBattleCount.text = "已购买次数：" + Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count;
                    GrowChapter growChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.world_boss)[0].id);
                    // Allowed challenges are max_cout plus purchases, so a max_cout of 3 with 2
                    // bought shows used/5.
                    battleCount.text = "挑战次数：" + growChapter.instChapter.battleNum + "/" + (growChapter.modelData.max_cout + GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count);
                }
            });
        }
    }


    #endregion
    #region public method

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        FreshUI();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        ClearUI();
        gameObject.SetActive(false);
    }
    public void FreshUI()
    {
        // Everything from a previous call is hidden before the list is rebuilt.
        ClearUI();
        List<DictChapterChapter.Model> sortedChapterList = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.world_boss);
        List<DictChapterCopy.Model> copyList = DictDataManager.Instance.dictChapterCopy.GetModels(sortedChapterList[0].id);
        int index = 0;
        bool hadGain = false;
        // Lists every copy the player's level reaches, plus only the first one above it. With
        // player level 30 and bosses at 10, 20, 40 and 50, the list holds 10, 20 and 40. index
        // counts listed copies only, so it matches each item's place in the pool.
        foreach (var item in copyList)
        {
            DictChapterEnemy.Model enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(item.enemy_id[0]);
            if (GrowFun.Ins.growFullPlayer.growSimplePlayer.playerLev < enemyModel.level)
            {
                if (hadGain)
                {
                    continue;
                }
                hadGain = true;
            }
            WorldBossItem taskItem = pool.GetTaskItem(grid, itemPrefab);
            taskItem.Init(index++, item.id, OnClick);
        }
        grid.SetGridAdaption(pool.index, false);
        GrowChapter growChapter = GrowFun.Ins.growFullPlayer.GetGrowChapter(
                sortedChapterList[0].id);
        battleCount.text = "挑战次数：" + growChapter.instChapter.battleNum + "/" + (growChapter.modelData.max_cout + GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count);
        buyBattleCount.text = "已购买次数：" + Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.world_boss_buy_count;
        // The old selection's mask is cleared before the selection returns to the first item,
        // which requires at least one listed copy.
        pool.items[selectIndex].mask.SetActive(false);
        selectIndex = 0;
        pool.items[selectIndex].mask.SetActive(true);
        FreshCurrentBoss();
        FreshCurrenBossHookHeros();
    }

    private void FreshCurrentBoss()
    {
        DictChapterCopy.Model copyModel = DictDataManager.Instance.dictChapterCopy.GetModel(pool.items[selectIndex].copyId);
        DictChapterEnemy.Model enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModel.enemy_id[0]);
        int hp = 0;
        // HP comes from the player's daily record for this copy when present, else the enemy's
        // full HP. A value of 0 or less shows the passed badge and hides the go button.
        if (Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict.ContainsKey(pool.items[selectIndex].copyId))
        {
            hp = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.daily_battle_boss_dict[pool.items[selectIndex].copyId];
        }
        else
        {
            hp = enemyModel.hp;
        }
        bossHp.text = hp.ToString();
        bossName.text = enemyModel.name;
        bossDetail.text = enemyModel.desc;

        if (hp <= 0)
        {
            hadPass.SetActive(true);
            advanceBtn.SetActive(false);
        }
        else
        {
            hadPass.SetActive(false);
            advanceBtn.SetActive(true);
        }

        commondComponent.SetOut(DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id));

        List<Drop> totalDrops = CommonDataUtil.GetMayBeDrops(copyModel);
        rewardSubComponent.ShowRewards(totalDrops);
    }

    private void FreshCurrenBossHookHeros()
    {
        DictChapterCopy.Model copyModel = DictDataManager.Instance.dictChapterCopy.GetModel(pool.items[selectIndex].copyId);
        // The hooked-hero display is cleared or filled depending on whether an on-hook record
        // exists for this copy.
        GrowOnHook onHook = GrowFun.Ins.growFullPlayer.GetGrowOnHookByParam("copy", string.Empty, copyModel.id);
        if (onHook == null)
        {
            ClearHookHeros();
        }
        else
        {
            InitHookHeros(onHook.heros);
        }
    }

    private void ClearHookHeros()
    {
    }

    private void InitHookHeros(List<string> heros)
    {
    }

    private void OnAddBtnClick()
    {
    }
    private void OnClick(WorldBossItem obj)
    {
        // Moves the highlight mask from the old item to the clicked one, then refreshes the boss
        // details.
        pool.items[selectIndex].mask.SetActive(false);
        selectIndex = obj.index;
        pool.items[selectIndex].mask.SetActive(true);
        FreshCurrentBoss();
    }

    public void ClearUI()
    {
        // selectIndex is kept here, and FreshUI relies on it to clear the old mask.
        pool.Hide();
        rewardSubComponent.ClearRewards();
    }

    public void DoOnCoverPageRemove()
    {
    }

    #endregion
}
