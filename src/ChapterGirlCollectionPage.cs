/*
 * Shows the girl-collection chapter as a climb through its ordered copies, reading the boss panel,
 * reset count and progress on demand from dictionary data and the player's chapter instance.
 * DoOpen must set the chapter type before FreshUI, because modelData, gc, pataDone and
 * currentCopyModel all resolve through it. The battle button starts the current copy, or offers a
 * reset once every copy is cleared. A reset is sent to the server as an edited copy of the chapter
 * instance, and the panel is redrawn on success.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterGirlCollectionPage : UIPage
{
    public CommonModelComponent boss;
    public Text bossName;
    public Text bossDesc;
    public Text bossSkillName;
    public Text bossSkillDesc;
    public Text remaindCount;
    public Text currentLev;
    /// <summary>
    /// Chapter type that modelData looks up; it is set only in DoOpen, so the properties below are
    /// only meaningful after the page has opened.
    /// </summary>
    DictChapterTypeEnum dictChapterTypeEnum;
    public GameObject battleBtn;
    public GameObject resetBtn;

    public DictChapterChapter.Model modelData
    {
        get
        {
            // Takes the first of the sorted chapters of this type, so at least one must exist or
            // the index throws.
            return DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(dictChapterTypeEnum)[0];
        }
    }

    public Grow.GrowChapter gc
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowChapter(modelData.id);
        }
    }

    public int remaindeCount
    {
        get
        {
            // Resets left: with max_cout 3 and battleNum 1 this gives 2, and OnResetCopyOrder
            // raises battleNum by one per reset.
            return gc.modelData.max_cout - gc.instChapter.battleNum;
        }
    }

    public bool pataDone
    {
        get
        {
            var models = DictDataManager.Instance.dictChapterCopy.GetModels(modelData.id);
            // copyOrder is the index of the next copy to fight; once it reaches the copy count (10
            // copies, copyOrder 10) pataDone reports true.
            if (models.Count > gc.instChapter.copyOrder)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    public DictChapterCopy.Model currentCopyModel
    {
        get
        {
            var models = DictDataManager.Instance.dictChapterCopy.GetModels(modelData.id);
            if (models.Count > gc.instChapter.copyOrder)
            {
                return models[gc.instChapter.copyOrder];
            }
            else
            {
                // Past the end, the last copy is used instead so the panel still has a boss to
                // show.
                return models[models.Count - 1];
            }
        }
    }


    public override void DoLoad()
    {
        UGUIEventListener.Get(battleBtn).onClick += (go) =>
        {
            OnBattleBtn();
        };

        UGUIEventListener.Get(resetBtn).onClick += (go) =>
        {
            OnResetBtn();
        };
    }

    protected override void DoOpen()
    {
        base.DoOpen();
        dictChapterTypeEnum = DictChapterTypeEnum.girl_collection;
        FreshUI();
    }

    void FreshUI()
    {
        var models = DictDataManager.Instance.dictChapterCopy.GetModels(modelData.id);
        var enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(currentCopyModel.enemy_id[0]);
        var heroModel = DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id);
        boss.SetHeroPic(heroModel);
        bossName.text = enemyModel.name;
        bossDesc.text = enemyModel.desc;
        var skillList = DictDataManager.Instance.dictHeroHero.GerHeroSKillModels(heroModel.id);
        bossSkillName.text = skillList[0].name;
        bossSkillDesc.text = skillList[0].detail;

        remaindCount.text = "剩余重置次数:" + remaindeCount;
        currentLev.text = "当前进度:" + currentCopyModel.order + "/" + models.Count;
    }

    void OnResetCopyOrder(bool bo)
    {
        if (bo)
        {
            if (gc.instChapter.battleNum >= gc.modelData.max_cout)
            {
                UIBoxManager.Instance.CreatePopMessage("次数不足,无法重置");
                return;
            }

            Com.Communication.CSSyncInstData netData = new Com.Communication.CSSyncInstData();

            // Edits go into a protobuf deep clone, so the live instChapter is not changed here;
            // only the clone is sent.
            Com.Communication.PBInstChapter inst = ProtoBuf.Serializer.DeepClone(gc.instChapter);
            inst.copyOrder = 0;
            inst.battleNum++;
            netData.updateInstChapters.Add(inst);

            Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.reset_girl_copy_count, (obj) =>
            {
                if (obj)
                {
                    FreshUI();
                }
            });
        }
    }

    void OnResetBtn()
    {
        UIBoxManager.Instance.CreatYesAndNoBox("是否重置？重置后下次将重新开始挑战!", OnResetCopyOrder);
    }

    void OnBattleBtn()
    {
        if (pataDone)
        {
            UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "已通关，是否重置？", OnResetCopyOrder);
            return;
        }

        if (modelData.level_limit > Grow.GrowFun.Ins.growFullPlayer.playerLev)
        {
            UIBoxManager.Instance.CreatePopMessage(modelData.level_limit + "级才能挑战");
            return;
        }

        if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(currentCopyModel.id))
        {
            return;
        }

        Grow.NetBattleUtil.StartGirlCollectionBattle(currentCopyModel);
    }
}
