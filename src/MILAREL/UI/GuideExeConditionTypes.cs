/*
 * Guide conditions: a guide step's condition type string picks a GuideExeCondition subclass, and
 * that subclass's CheckCondition answers whether the step may run now. Each subclass reads its
 * parameters as strings from the inherited vals, keyed by name such as heroId or taskGroup. It
 * then tests them against the player's state in GrowFun.Ins, or against the open page in
 * UIPageManager. Nothing here fills vals, so a condition must get its parameters before
 * CheckCondition is called. Numeric parameters go through int.Parse, which throws on text that is
 * not a number.
 */
namespace MILAREL.UI
{

    // 新的引导类型集合
public class GuideExeConditionFactory
{
    /// <summary>
    /// Matches type exactly and case-sensitively. A string not listed, misspelt ones included, gets
    /// a plain GuideExeCondition, so the step falls back to the base class's own CheckCondition.
    /// </summary>
    public static GuideExeCondition CreateCondition(string type)
    {
        switch (type)
        {
	//一、引导相关
        case "currentPageName"://当前页                                                                                                                                                                                                              
            return new GuideExeCurrentPageCondition();
        case "finishTask"://已完成任务                                                                                                                                                                          
            return new GuideExeFinishTaskCondition();
        case "taskState":// 任务处于未完成或者已完成状态                                                             
            return new GuideExeTaskStateCondition();
	case "unconditoin"://无条件                                                                                       
            return new GuideExeUnCondition();
	//二、武将相关
	case "heroInFubenTeam"://武将在队伍中                                                                                                  
            return new GuideExeHeroInFubenTeam();
	case "heroStarUp"://有武将可升星                                                                                     
            return new GuideExeHeroStarUpCondition();
	case "heroLevelUp"://有武将可升级                                                                                    
            return new GuideExeHeroLevelUpCondition();
	case "heroQualityUp"://有武将可进阶                                                                                   
            return new GuideExeHeroQualityUpCondition();
	//三、装备相关
	case "equipLevelUp"://某个武将的装备可升级                                                                          
            return new GuideExeEquipLevelUpCondition();
	case "equipStarUp"://某个武将的装备可升星                                                                           
            return new GuideExeEquipStarUpCondition();
	//四、玩家相关
	case "playerLevel"://玩家等级                                                                           
            return new GuideExePlayerLevelCondition();
	case "heroSkillLevelUp"://某个武将的技能可升级                                                                          
            return new GuideExeHeroSkillLevelUpCondition();
	case "heroIsOwn"://英雄是否已解锁                                                                          
            return new GuideExeIsOwnHeroCondition();
	case "canSumHero"://是否能合成将魂                                                                          
            return new GuideCanSumCondition();
	case "teamhavePlace"://队伍是否还有空位                                                                          
            return new GuideTeamHavePlaceCondition();
	case "equicanbreak":
            return new GuideEquipCanBreak();
        case "equalPlayerLevel":
            return new GuideEqualPlayerLevelCondition();
        default:
            return new GuideExeCondition();
        }
    }
}

//引导相关
public class GuideExeCurrentPageCondition : GuideExeCondition //当前页
{
    /// <summary>
    /// Counts how deep the nested sub page check has gone. It is public and reset at each
    /// CheckCondition, so one instance should not be checked from two places at once.
    /// </summary>
    public  int subIndex;
    /// <summary>
    /// Walks one level down the chain of open sub pages. It matches subPageName keys in order and
    /// stops with true at the first index that has no key.
    /// </summary>
    private bool CheckCurSubPage(UISubPage curSubPage,string subPageName)
    {
        if(curSubPage.name != subPageName)
        {
            return false;
        }

        if(curSubPage.IsAniming)
        {
            return false;
        }

        if(vals.ContainsKey("subPageName"+subIndex))
        {
            // The post-increment reads the key at the current index, then moves on. The nested
            // call therefore looks for the next key, one level deeper.
            return CheckCurSubPage(curSubPage.CurSubPage,vals["subPageName"+(subIndex++)]);
        }
        return true;
    }

    /// <summary>
    /// Example: with pageName=Bag, subPageName0=Equip and subPageName1=Detail, it is true only if
    /// Bag is the top page, its current sub page is named Equip, and Equip's current sub page is
    /// named Detail. No subPageName2 key ends the walk.
    /// </summary>
    public override bool CheckCondition()
    {
        UIPage page = UIPageManager.Instance.CurPage;
        if (page == null)
        {
            return false;
        }
        // Reset so a check done earlier cannot leave the walk starting at a deeper key.
        subIndex = 0;
        if (page.name == vals["pageName"])
        {
            if (page.IsAniming)
            {
                return false;
            }
            if(vals.ContainsKey("subPageName"+subIndex))
            {
                return CheckCurSubPage(page.CurSubPage,vals["subPageName"+(subIndex++)]);
            }
            return true;
        }
        return false;
    }
}
 
// 装备可升级                                                                                                  
public class GuideExeEquipLevelUpCondition : GuideExeCondition
{
    /// <summary>
    /// Passes when the hero is owned, the equip is found on it and its skillUpTip flag is set. A
    /// missing hero or equip makes it false rather than an error.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        string equipId = vals["equipId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        Grow.GrowEquip growEquip = growHero.GetEquipEquip(equipId);
        if(growEquip == null)
        {
            return false;
        }
        return growEquip.skillUpTip;
    }
}
// 装备可升星
public class GuideExeEquipStarUpCondition : GuideExeCondition
{
    /// <summary>
    /// Same lookups as the level-up check, but passes on the equip's starUpTip flag.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        string equipId = vals["equipId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        Grow.GrowEquip growEquip = growHero.GetEquipEquip(equipId);
        if(growEquip == null)
        {
            return false;
        }
        return growEquip.starUpTip;
    }
}
//任务相关
public class GuideExeFinishTaskCondition : GuideExeCondition //已完成任务
{
    /// <summary>
    /// Passes once the task group has reached the given order. Example: a group at order 4 meets
    /// taskGroupOrder 3 or 4 but not 5. It is false while the player has no task in that group.
    /// </summary>
    public override bool CheckCondition()
    {
        string taskGroup = vals["taskGroup"];
        int taskGroupOrder = int.Parse(vals["taskGroupOrder"]);

        Grow.GrowTask growTask =  Grow.GrowFun.Ins.growFullPlayer.GetGrowTask(taskGroup);
        if (growTask == null || growTask.modelData.order < taskGroupOrder)return false;
        return true;
    }
}

public class GuideExeHeroInFubenTeam : GuideExeCondition
{
    public override bool CheckCondition()
    {
        string id = vals["heroID"];
            
        // Asks GrowFun whether the hero id is in its team array; it does not look at the hero's
        // own state.
        return Grow.GrowFun.Ins.IsHeroExistArray(id);
    }
}

//武将是否可升级                                                                                
public class GuideExeHeroLevelUpCondition : GuideExeCondition
{
    /// <summary>
    /// True only for an owned hero whose heroLevTip flag is set.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        return growHero.heroLevTip;
    }
}
// 武将是否可进阶
public class GuideExeHeroQualityUpCondition : GuideExeCondition
{
    /// <summary>
    /// True only for an owned hero whose qulityUpTip flag is set.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        return growHero.qulityUpTip;
    }
}
// 武将某个技能是否可以升级
public class GuideExeHeroSkillLevelUpCondition : GuideExeCondition
{
    /// <summary>
    /// The skill is looked up among the hero's own and its equips' skills. Whether it may level up
    /// is judged against the hero's current level.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        string skillId = vals["skillId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        Grow.GrowSkill skill = growHero.GetHeroOrEquipSkill(skillId);
        if (skill == null)
        {
            return false;
        }

        return skill.CanLevelUp(growHero.instHero.level);
    }
}
// 武将是否可升星
public class GuideExeHeroStarUpCondition : GuideExeCondition
{
    /// <summary>
    /// True only for an owned hero whose heroStarTip flag is set.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return false;
        }
        return growHero.heroStarTip;
    }
}
// 武将是否已解锁
public class GuideExeIsOwnHeroCondition : GuideExeCondition
{
    /// <summary>
    /// Passes when ownership matches isOwn, where any value above 0 means owned is expected.
    /// Example: isOwn=0 passes only while the hero is missing, and isOwn=1 only once it is owned.
    /// </summary>
    public override bool CheckCondition()
    {
        string heroId = vals["heroId"];
        Grow.GrowHero growHero =  Grow.GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        if(growHero == null)
        {
            return int.Parse(vals["isOwn"]) <= 0;
        }
        //期待是否拥有武将
        bool expectHas = (int.Parse(vals["isOwn"]))>0? true : false;
        // The hero is known to be owned by now, so realHas is true and the result follows from
        // expectHas alone.
        bool realHas = growHero == null ? false : true;

        if (realHas != expectHas)
        {
            return false;
        }
        return true;
    }
}

// 玩家等级                                                                                
public class GuideExePlayerLevelCondition : GuideExeCondition
{
    public override bool CheckCondition()
    {
        // Passes when the player's level is at or above the given one. Example: playerLevel=10
        // passes from level 10 up.
        int playerLevel = int.Parse(vals["playerLevel"]);
        return Grow.GrowFun.Ins.growFullPlayer.playerLev >= playerLevel;
    }
}

public class GuideExeTaskStateCondition : GuideExeCondition //任务状态
{
    public override bool CheckCondition()
    {
        string taskGroup = vals["taskGroup"];
        int taskGroupOrder = int.Parse(vals["taskGroupOrder"]);
        int taskState = int.Parse(vals["taskState"]);
        // The outcome comes from the task group's current order and real state, compared with the
        // wanted ones.
        return CheckTaskCondition(taskGroup,taskGroupOrder,taskState);
    }
    /// <summary>
    /// 检测条件是否完成
    /// 当任务阶段已经超过某个阶段的时候，除非指定状态为未完成，其他状态全部condition不满足
    /// </summary>
    private bool CheckTaskCondition(string taskGroup,int order,int state)
    {
        // This task lookup goes through GrowFun.Ins itself, not growFullPlayer as the finish check
        // does.
        Grow.GrowTask growTask = Grow.GrowFun.Ins.GetGrowTask(taskGroup);

        // Example: the group is at order 5 and the guide names order 3. Only a wanted state of
        // UnCondition gets past here, and it must still equal the real state below.
        if (growTask.modelData.order > order&& state!=(int)GuideExeStep.GuideStepState.UnCondition)//阶段超过任务，不是指定未完成状态条件都不成立
        {
            return false;
        }
        // When the group has not reached the named order, only a wanted state of Update goes on to
        // the state comparison.
        if (growTask.modelData.order < order && state != (int)GuideExeStep.GuideStepState.Update)//阶段未到任务，不是指定状态条件都不成立
        {
            return false;
        }

        // Reached at equal order, or in the two allowed cases above. The real state must then
        // match the wanted one exactly.
        int curState = growTask.GetRealState();
        return (curState == state);
    }
}

public class GuideExeUnCondition : GuideExeCondition //无条件执行
{
    public override bool CheckCondition()
    {
        return true;
    }
}

public class GuideTeamHavePlaceCondition : GuideExeCondition //队伍有空位
{
    public override bool CheckCondition()
    {
        // The team counts as having room while fewer than 6 heroes are placed. Example: 5 placed
        // passes, 6 placed fails.
        return Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.ArrayHasHeroCount() < 6;
    }
}
}
