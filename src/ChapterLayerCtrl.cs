/*
 * Controller for one trial chapter, tying its chapter id to a shared ChapterLayerMono panel. Every
 * property re-reads the dictionary and the player's chapter instance on access, so values are
 * current each time FreshUI fills the panel. ChapterLayerPage gives all controllers the same
 * panel, so whichever controller refreshed last decides what is shown.
 */
using UnityEngine;

public class ChapterLayerCtrl
{
    public ChapterLayerMono mono;
    public string chapterId;
    public ChapterLayerCtrl(string _chapterId, ChapterLayerMono _mono)
    {
        chapterId = _chapterId;
        mono = _mono;
    }

    public DictChapterChapter.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictChapterChapter.GetModel(chapterId);
        }
    }

    public Grow.GrowChapter gc
    {
        get
        {
            return Grow.GrowFun.Ins.growFullPlayer.GetGrowChapter(modelData.id);
        }
    }

    public bool pataDone
    {
        get
        {
            var models = DictDataManager.Instance.dictChapterCopy.GetModels(modelData.id);
            // copyOrder is the next copy to fight; at or past the copy count the chapter counts as
            // fully cleared.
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
                // Clamps to the last copy once everything is cleared.
                return models[models.Count - 1];
            }
        }
    }

    public int remaindeCount
    {
        get
        {
            // Resets left: max_cout 3 minus battleNum 2 leaves 1.
            return gc.modelData.max_cout - gc.instChapter.battleNum;
        }
    }

    public void FreshUI()
    {
        var models = DictDataManager.Instance.dictChapterCopy.GetModels(modelData.id);
        var enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(currentCopyModel.enemy_id[0]);
        var heroModel = DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id);

        var drops = CommonDataUtil.ConvertRewardsToDropData(currentCopyModel.first_rewards);
        string name = string.Empty;
        foreach(var drop in drops)
        {
            // Builds the first-clear reward text as name, X, count, with a comma after each entry:
            // two drops give "AX5,BX1,".
            name += CommonDataUtil.DropToDictName(drop.className, drop.propName, drop.objName) + "X" + drop.objNum + ",";
        }

        mono.boss.SetHeroPic(heroModel);
        mono.bossName.text = enemyModel.name;
        mono.bossDesc.text = enemyModel.desc;
        var skillList = DictDataManager.Instance.dictHeroHero.GerHeroSKillModels(heroModel.id);
        mono.bossSkillName.text = skillList[0].name;
        mono.bossSkillDesc.text = skillList[0].detail;

        mono.remaindCount.text = "剩余重置次数:" + remaindeCount;
        mono.limitLev.text = "限制等级:" + modelData.level_limit;
        mono.currentLev.text = "当前进度:" + currentCopyModel.order + "/" + models.Count;
        // maxOrder is shown plus one, so a stored maxOrder of 4 reads as 5.
        mono.maxLev.text = "历史最高进度：" + (gc.instChapter.maxOrder+1);
        mono.battleReward.text = "挑战奖励：" + currentCopyModel.drop;
        mono.firstReward.text = "首通奖励：" + name;
    }
}
