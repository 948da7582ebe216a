/*
 * Shows the boss of one chosen hero-collection copy and starts its battle while attempts remain.
 * Open must run first: it stores the copy id that copyModel, gc and the panel text all derive
 * from, then draws the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterHeroCollectionPart : MonoBehaviour
{
    public CommonModelComponent boss;
    public Text bossName;
    public Text bossDesc;
    public Text bossSkillName;
    public Text bossSkillDesc;
    public Text remaindCount;
    /// <summary>
    /// Copy id given by Open; every lookup below keys off it.
    /// </summary>
    string copyId;

    public GameObject battleBtn;
    void Awake()
    {
        UGUIEventListener.Get(battleBtn).onClick += (go) =>
        {
            OnBattleBtn();
        };
    }

    public DictChapterCopy.Model copyModel
    {
        get
        {
            return DictDataManager.Instance.dictChapterCopy.GetModel(copyId);
        }
    }

    public Grow.GrowChapter gc
    {
        get
        {
            // The attempt counter belongs to the copy's parent chapter, so all copies of that
            // chapter share it.
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowChapter(copyModel.chapter_id);
        }
    }

    public int remaindeCount
    {
        get
        {
            return gc.modelData.max_cout - gc.instChapter.battleNum;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Open(string copyId)
    {
        gameObject.SetActive(true);
        this.copyId = copyId;
        FreshUI();
    }

    void FreshUI()
    {
        // Only the copy's first enemy and that hero's first skill feed the boss panel.
        var enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModel.enemy_id[0]);
        var heroModel = DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id);

        boss.SetHeroPic(heroModel);
        bossName.text = enemyModel.name;
        bossDesc.text = enemyModel.desc;
        var skillList = DictDataManager.Instance.dictHeroHero.GerHeroSKillModels(heroModel.id);
        bossSkillName.text = skillList[0].name;
        bossSkillDesc.text = skillList[0].detail;

        remaindCount.text = "剩余次数:" + remaindeCount;
    }

    void OnBattleBtn()
    {
        // Blocks the battle once battleNum has reached max_cout, the point where remaindeCount
        // falls to zero.
        if (gc.instChapter.battleNum >= gc.modelData.max_cout)
        {
            UIBoxManager.Instance.CreatePopMessage("次数不足");
            return;
        }

        if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(copyId))
        {
            return;
        }

        Grow.NetBattleUtil.StartHeroCollectionBattle(copyModel);
    }
}
